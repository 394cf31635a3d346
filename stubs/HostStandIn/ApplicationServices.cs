// Stand-in for the CAD host's application API (see README): documents and the modal window call.
using System.Windows;
using System.Windows.Interop;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public static class Application
    {
        public static DocumentCollection DocumentManager { get; } = new DocumentCollection();

        public static HostWindow MainWindow { get; } = new HostWindow();

        /// <summary>
        /// Shows the WPF window modally, owned by the given window handle.
        /// </summary>
        public static bool? ShowModalWindow(nint owner, Window formToShow, bool persistSizeAndPosition)
        {
            new WindowInteropHelper(formToShow).Owner = owner;
            return formToShow.ShowDialog();
        }
    }

    /// <summary>
    /// The host's main window; the stand-in has no window, so its handle is zero.
    /// </summary>
    public class HostWindow
    {
        public nint Handle => 0;
    }

    public class DocumentCollection
    {
        public Document MdiActiveDocument { get; set; }
    }

    /// <summary>
    /// An open drawing: Name is its file path.
    /// </summary>
    public class Document
    {
        public Document(string name)
        {
            Name = name;
            Database = new Database();
            Editor = new Editor();
        }

        public string Name { get; }

        public Database Database { get; }

        public Editor Editor { get; }

        public TransactionManager TransactionManager => Database.TransactionManager;

        public DocumentLock LockDocument() => new DocumentLock();
    }

    public class DocumentLock : IDisposable
    {
        public void Dispose() { }
    }
}

namespace Autodesk.AutoCAD.EditorInput
{
    /// <summary>
    /// The command line and the current view; messages go to standard output.
    /// </summary>
    public class Editor
    {
        private ViewTableRecord _view = new ViewTableRecord();

        public void WriteMessage(string message)
        {
            Console.Write(message);
        }

        public ViewTableRecord GetCurrentView() => new ViewTableRecord
        {
            ViewDirection = _view.ViewDirection,
            Target = _view.Target,
            ViewTwist = _view.ViewTwist,
            Width = _view.Width,
            Height = _view.Height,
            CenterPoint = _view.CenterPoint
        };

        public void SetCurrentView(ViewTableRecord value) { _view = value; }
    }
}
