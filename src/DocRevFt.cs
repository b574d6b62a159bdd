/*
 * Carries a selected document, revision and file type together as settable properties.
 */
using System.Windows.Controls;
using Hyland.Unity;

namespace OnBaseAPI
{
    public class DocRevFt
    {
        public Document      SelectedDocument  { get; set; }
        public Revision      SelectedRevision  { get; set; }
        public FileType      SelecedFileType   { get; set; }
    }

}
