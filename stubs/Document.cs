// Stands in for the runtime's part: a document opened from a screen's view and its logic, and plain objects.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Graphics.Objects;
using Graphics.Objects.ScriptObjects;
using Kernel.Logic;

namespace Graphics
{
    public class ScriptDocument : IGDocumentWrapper, ILogicalUnit
    {
        private readonly IDocumentLogic m_Logic;
        private readonly XElement m_View;
        private readonly Dictionary<string, ScriptObject> m_Objects = new Dictionary<string, ScriptObject>();

        /// <summary>
        /// Opens the screen: creates each object of the view (a file beside the program) under its name,
        /// hands itself to the logic, calls the Startup handler and OnOpenLogic, then fills the captions.
        /// </summary>
        public ScriptDocument(string view, IDocumentLogic logic)
        {
            m_Logic = logic;
            m_View = XElement.Load(Path.Combine(AppContext.BaseDirectory, view));
            foreach (XElement element in m_View.Elements())
            {
                ScriptObject item;
                switch (element.Name.LocalName)
                {
                    case "ComboBox": item = new ComboBox(); break;
                    case "TextBox": item = new TextBox(); break;
                    case "Label": item = new Label(); break;
                    default: item = new Button(); break;
                }
                m_Objects.Add((string)element.Attribute("Name"), item);
            }
            logic.Document = this;
            Call((string)m_View.Attribute("Startup"), this);
            logic.OnOpenLogic(this);
            foreach (XElement element in m_View.Elements().Where(e => e.Attribute("Caption") != null))
            {
                var id = (string)element.Attribute("Caption");
                m_Objects[(string)element.Attribute("Name")].Text = Convert.ToString(Call("Func____" + id, Call("GetTags" + id)));
            }
        }

        /// <summary>
        /// The screen's objects under their names, in the view's order.
        /// </summary>
        public IReadOnlyDictionary<string, ScriptObject> Objects
        {
            get { return m_Objects; }
        }

        public IGWindow getWindow()
        {
            return null;
        }

        public object getScriptGraphicObjectByName(string name)
        {
            return m_Objects[name];
        }

        /// <summary>
        /// Raises an object's event: calls the handler that the view names for it, with that object as sender.
        /// </summary>
        public void Raise(string name, string eventName)
        {
            XElement element = m_View.Elements().First(e => (string)e.Attribute("Name") == name);
            Call((string)element.Attribute(eventName), m_Objects[name]);
        }

        /// <summary>
        /// Closes the screen: the logic frees its objects.
        /// </summary>
        public void Close()
        {
            ((IDisposable)m_Logic).Dispose();
        }

        private object Call(string method, params object[] arguments)
        {
            return m_Logic.GetType().GetMethod(method).Invoke(m_Logic, arguments);
        }
    }
}

namespace Graphics.Objects
{
    public abstract class ScriptObject : ILogicalUnit, IDisposable
    {
        public string Text { get; set; } = "";
        public bool Disposed { get; private set; }

        public void Dispose()
        {
            Disposed = true;
        }
    }

    public class ComboBox : ScriptObject, IComboBox
    {
        public List<string> Items { get; } = new List<string>();
        public int SelectedIndex { get; set; } = -1;

        public string SelectedText
        {
            get { return SelectedIndex < 0 ? "" : Items[SelectedIndex]; }
        }

        public void InsertItem(string item)
        {
            Items.Add(item);
        }
    }

    public class TextBox : ScriptObject, ITextBox
    {
    }

    public class Label : ScriptObject, ILabel
    {
    }

    public class Button : ScriptObject, IButton
    {
    }
}
