/*
 * Pairs a document with the revision ID it was opened at.
 */
using Hyland.Unity;

namespace OnBaseAPI
{
    public class DocPropModel
    {
		public Document                      Doc            { get; set; }

		public long                          OpenedRevisionID { get; set; }

    }
}
