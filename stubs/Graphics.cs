// Stands in for the runtime's graphics: the document a screen's logic looks its objects up in, and their types.
using System;

namespace Graphics
{
    public interface IGDocumentWrapper
    {
        IGWindow getWindow();
        object getScriptGraphicObjectByName(string name);
    }

    public interface IGWindow
    {
        double Width { get; set; }
        double Height { get; set; }
        double Left { get; set; }
        double Top { get; set; }
        string Title { get; set; }
        void Maximize();
        void Minimize();
        void Restore();
        void Close();
        void Print(string title);
    }
}

namespace Graphics.Objects.ScriptObjects
{
    public interface IComboBox : IDisposable
    {
        void InsertItem(string item);
        int SelectedIndex { get; set; }
        string SelectedText { get; }
    }

    public interface ITextBox : IDisposable
    {
        string Text { get; set; }
    }

    public interface ILabel : IDisposable
    {
    }

    public interface IButton : IDisposable
    {
    }
}
