using System.Collections.Generic;
using Hyland.Unity;

namespace OnBaseAPI
{
	/// <summary>
	/// Gives a keyword type's value table, the values stored for it
	/// </summary>
	public class KeywordValueTableGenerator
	{
		private OnBaseApi onBase;

		public KeywordValueTableGenerator(OnBaseApi onBase)
		{
			this.onBase = onBase;
		}

		/// <summary>
		/// Asks the server on every call, and nothing is cached.
		/// </summary>
		public List<string> GetValueTable(KeywordType keywordType)
		{
			return onBase.GetKeywordValues(keywordType);
		}
	}
}
