// Stand-in for Hyland.Public, the Application Server's service client: answers "Ping"
// from the sessions of the Hyland.Unity stand-in. Not Hyland's code.
using System;
using System.Collections.Generic;
using System.Linq;
using Hyland.Types;

namespace Hyland.Public
{
	public interface IServiceClient
	{
		List<IResponse> Execute(RequestList requests);
	}

	public interface IResponse
	{
		Parameters Parameters { get; }
		void Validate();
	}

	public class Parameters
	{
		public Dictionary<string, object> Values { get; } = new Dictionary<string, object>();
	}

	public class ServiceClient : IServiceClient
	{
		public ServiceClient(string url) { }

		public List<IResponse> Execute(RequestList requests)
		{
			return requests.Select(r => (IResponse)new Response(r)).ToList();
		}

		private class Response : IResponse
		{
			private readonly Request request;
			public Parameters Parameters { get; } = new Parameters();

			public Response(Request request)
			{
				this.request = request;
				if (request.Name == "Ping")
					Parameters.Values["result"] = Unity.Application.IsOpen(request.AuthenticationToken.Parameters["sessionID"]);
			}

			public void Validate()
			{
				if (request.Name != "Ping")
					throw new InvalidOperationException("Unknown request " + request.Name);
			}
		}
	}
}
