// Stand-in for Hyland.Types, the Application Server's request types. Not Hyland's code.
using System.Collections.Generic;

namespace Hyland.Types
{
	public class Request
	{
		public string ServiceProvider { get; set; }
		public string Name { get; set; }
		public AuthenticationToken AuthenticationToken { get; set; }
	}

	public class AuthenticationToken
	{
		public Dictionary<string, string> Parameters { get; } = new Dictionary<string, string>();
		public void AddParameter(string name, string value) { Parameters[name] = value; }
	}

	public class RequestList : List<Request> { }
}
