/*
 * Builds a CREATE TABLE statement from two text boxes and runs it on a database connection picked
 * from a combo box. The Document setter must run first: it caches the window and the named screen
 * objects that every other member reads. Opening the logic fills the combo box with connection
 * names, and the button handler sends the statement, echoes it to output, clears the inputs and
 * re-selects the same connection. The Func____ methods return localized caption texts, and each is
 * paired with two methods that return empty tag arrays. Registering a screen-tag handler first
 * drops any entries with the same method and target, so each handler ends up registered once.
 */
using System;
using System.Linq;
using PHIFunctionLibrary.Libs;
using System.Windows;
using Graphics;
using Graphics.Objects;
using Graphics.Objects.ScriptObjects;
using Kernel;
using Kernel.Tag;
using Kernel.Logic;

namespace SmartView.CustomLogic
{
    public class ScrDBCreateTableTpl01: IDocumentLogic, IDisposable
    {
       /// <summary>
       /// Static, so every instance shares one window: the last Document assignment wins, and
       /// Dispose on any instance clears it for all of them.
       /// </summary>
       private static IGWindow m_oWindow;
       private static bool IsRunningWeb;
       private IComboBox m_CmbDB;
       private ILabel m_Label1;
       private ILabel m_Label2;
       private ITextBox m_TextBox1;
       private ILabel m_Label4;
       private ITextBox m_TextBox2;
       private IButton m_Button5;
       private ILabel m_Label3;

        public IGDocumentWrapper Document
        {
            set
            {
            // Each object is found by its screen name, and a direct cast throws if the object
            // under that name has a different interface type.
            m_oWindow = value.getWindow();
            m_CmbDB = (IComboBox)value.getScriptGraphicObjectByName("CmbDB");
            m_Label1 = (ILabel)value.getScriptGraphicObjectByName("Label1");
            m_Label2 = (ILabel)value.getScriptGraphicObjectByName("Label2");
            m_TextBox1 = (ITextBox)value.getScriptGraphicObjectByName("TextBox1");
            m_Label4 = (ILabel)value.getScriptGraphicObjectByName("Label4");
            m_TextBox2 = (ITextBox)value.getScriptGraphicObjectByName("TextBox2");
            m_Button5 = (IButton)value.getScriptGraphicObjectByName("Button5");
            m_Label3 = (ILabel)value.getScriptGraphicObjectByName("Label3");
            }
        }

        /// <summary>
        /// These static wrappers dereference m_oWindow directly, so they throw
        /// NullReferenceException before Document is set or after Dispose.
        /// </summary>
        static IGWindow Window { get { return m_oWindow; } }
        static double Width { get { return m_oWindow.Width;} set { m_oWindow.Width = value; } }
        static double Height { get { return m_oWindow.Height;} set { m_oWindow.Height = value; } }
        static double Left { get { return m_oWindow.Left; } set { m_oWindow.Left = value; } }
        static double Top { get { return m_oWindow.Top; } set { m_oWindow.Top = value; } }
        static string Title { get { return m_oWindow.Title; } set { m_oWindow.Title = value; } }
        static void Maximize() { m_oWindow.Maximize(); }
        static void Minimize() { m_oWindow.Minimize(); }
        static void Restore() { m_oWindow.Restore(); }
        static void Close() { m_oWindow.Close(); }
        static void Print(string title) { m_oWindow.Print(title); }
        IComboBox CmbDB { get { return m_CmbDB; } }
        ILabel Label1 { get { return m_Label1; } }
        ILabel Label2 { get { return m_Label2; } }
        ITextBox TextBox1 { get { return m_TextBox1; } }
        ILabel Label4 { get { return m_Label4; } }
        ITextBox TextBox2 { get { return m_TextBox2; } }
        IButton Button5 { get { return m_Button5; } }
        ILabel Label3 { get { return m_Label3; } }
        public void setScreenTag(string varName, ScriptTagWrapper tag)
        {
        }

        public ScriptTagWrapper getScreenTag(string varName)
        {
            return null;
        }
            
        /// <summary>
        /// Splits a dotted expression, resolves its first part as a screen tag and rebuilds a
        /// runtime path from it; any exception is swallowed and null is returned.
        /// </summary>
        public object getScreenTagValue(string screenTagExpr)
        {
            try
            {
                var accessor = new[] { screenTagExpr };
                if (screenTagExpr.Contains('.'))
                {
                    accessor = screenTagExpr.Split('.');
                }
                // Example: "#Motor.Speed" splits into ["#Motor","Speed"], and "#Motor" loses its
                // '#'. If that tag's _Name is "Area/Motor", the last '/' segment gives "Motor",
                // and the loop appends ".Speed" to make "Motor.Speed".
                var path = (getScreenTag(accessor[0].Replace('#'.ToString(), ""))._Name.Split('/')).Last();
                if (accessor.Length > 1)
                {
                    for (int i = 1; i < accessor.Length; i++)
                    {
                        path += "." + accessor[i];
                    }
                }
                return ScreenTagItem.NormalizeRuntimeCall(path);
            }
            catch { }
            return null;
        }

        #region ScreenTags Event Interface
        /// <summary>
        /// Event that fires whenever one of the screen tags is changing.
        /// </summary>
        public event ScreenTagChangingHandler ScreenTagChanging;
        /// <summary>
        /// Register on event for modification of any screen tag.
        /// </summary>
        /// <param name="handler">Handler that will be registered on screen tag modification event.</param>
        public void RegisterOnScreenTagChanging(ScreenTagChangingHandler handler)
        {
            // The first handler is added directly; otherwise matching entries are removed before
            // adding, so registering the same handler twice does not make it fire twice.
            if (ScreenTagChanging == null) ScreenTagChanging += handler;
            else
            {
                UnregisterOnScreenTagChanging(handler);
                ScreenTagChanging += handler;
            }
        }

        /// <summary>
        /// Method to unregister on event for modification of any screen tag.
        /// </summary>
        /// <param name="handler">Handler that will be unregistered on screen tag modification event.</param>
        public void UnregisterOnScreenTagChanging(ScreenTagChangingHandler handler)
        {
            // GetInvocationList returns an array snapshot, so removing entries inside the loop is
            // allowed. Every entry with the same method and target is removed, and a null handler
            // throws here once the event has subscribers.
            if (ScreenTagChanging != null)
                foreach (Delegate d in ScreenTagChanging.GetInvocationList())
                {
                    if (d.Method == handler.Method && d.Target == handler.Target)
                        ScreenTagChanging -= (ScreenTagChangingHandler)d;
                }
        }
        private void OnScreenTagChanging(string screenTag)
        {
            // The null check avoids a NullReferenceException when nobody is subscribed.
            if (ScreenTagChanging != null)
            {
                ScreenTagChanging(screenTag);
            }
        }
        /// <summary>
        /// Event that fires whenever one of the screen tags is changed.
        /// </summary>
        public event ScreenTagChangedHandler ScreenTagChanged;
        /// <summary>
        /// Register on event for modification of any screen tag.
        /// </summary>
        /// <param name="handler">Handler that will be registered on screen tag modification event.</param>
        public void RegisterOnScreenTagChanged(ScreenTagChangedHandler handler)
        {
            // Same one-registration rule as RegisterOnScreenTagChanging, applied to the changed
            // event.
            if (ScreenTagChanged == null) ScreenTagChanged += handler;
            else
            {
                UnregisterOnScreenTagChanged(handler);
                ScreenTagChanged += handler;
            }
        }

        /// <summary>
        /// Method to unregister on event for modification of any screen tag.
        /// </summary>
        /// <param name="handler">Handler that will be unregistered on screen tag modification event.</param>
        public void UnregisterOnScreenTagChanged(ScreenTagChangedHandler handler)
        {
            // Same snapshot-and-match removal as UnregisterOnScreenTagChanging.
            if (ScreenTagChanged != null)
                foreach (Delegate d in ScreenTagChanged.GetInvocationList())
                {
                    if (d.Method == handler.Method && d.Target == handler.Target)
                        ScreenTagChanged -= (ScreenTagChangedHandler)d;
                }
        }
        private void OnScreenTagChanged(string screenTag)
        {
            if (ScreenTagChanged != null)
            {
                ScreenTagChanged(screenTag);
            }
        }
        #endregion

        /// <summary>
        /// Free up all used resources - call dispose on all graphic objects inside this script
        /// </summary>
        public void Dispose()
        {
                // The null checks cover names that were not found on the screen and a Document
                // that was never assigned.
                if (CmbDB != null) CmbDB.Dispose();
                if (Label1 != null) Label1.Dispose();
                if (Label2 != null) Label2.Dispose();
                if (TextBox1 != null) TextBox1.Dispose();
                if (Label4 != null) Label4.Dispose();
                if (TextBox2 != null) TextBox2.Dispose();
                if (Button5 != null) Button5.Dispose();
                if (Label3 != null) Label3.Dispose();
            // Clearing the shared static window also affects any other instance still running.
            m_oWindow = null;
        }
        #region Event Interface

        public void OnOpenLogic(ILogicalUnit sender)
        {
            // Connection names are inserted in the order GetDBConnections returns them.
            foreach (string item in SVDBConnection.GetDBConnections())
            {
                CmbDB.InsertItem(item);
            }
            // Selects the first connection so the button has a target without the user choosing
            // one.
            CmbDB.SelectedIndex = 0;
        }

        /// <summary>
        /// Returns the localized text for the key "Database:"; the tag argument is not read.
        /// </summary>
        public object Func____61a576cd_f47e_43b3_a3a5_afa57e27a494(ITagProperty[] Dynamic_Tag_Var_For_Script)
        {
        return LanguageEditor.LanguageRuntime.GetValue(@"Database:");
        }


        /// <summary>
        /// Returns a new empty array on each call.
        /// </summary>
        public ITagProperty[] GetTags61a576cd_f47e_43b3_a3a5_afa57e27a494()
        {
            return new ITagProperty[0];
        }

        public ITagProperty[] GetScreenTags61a576cd_f47e_43b3_a3a5_afa57e27a494()
        {
            return new ITagProperty[0];
        }

        /// <summary>
        /// Localized text for the key "Create Table".
        /// </summary>
        public object Func____a9a9d0e9_7187_4561_bc5f_a8947be6928a(ITagProperty[] Dynamic_Tag_Var_For_Script)
        {
        return LanguageEditor.LanguageRuntime.GetValue(@"Create Table");
        }


        public ITagProperty[] GetTagsa9a9d0e9_7187_4561_bc5f_a8947be6928a()
        {
            return new ITagProperty[0];
        }

        public ITagProperty[] GetScreenTagsa9a9d0e9_7187_4561_bc5f_a8947be6928a()
        {
            return new ITagProperty[0];
        }

        /// <summary>
        /// Localized text for the key "(".
        /// </summary>
        public object Func____afb99ae1_a4e5_4c24_8fc6_e1df9806d996(ITagProperty[] Dynamic_Tag_Var_For_Script)
        {
        return LanguageEditor.LanguageRuntime.GetValue(@"(");
        }


        public ITagProperty[] GetTagsafb99ae1_a4e5_4c24_8fc6_e1df9806d996()
        {
            return new ITagProperty[0];
        }

        public ITagProperty[] GetScreenTagsafb99ae1_a4e5_4c24_8fc6_e1df9806d996()
        {
            return new ITagProperty[0];
        }

        public void Button5_MouseUp(ILogicalUnit sender)
        {
            // Example: TextBox1 "Orders" and TextBox2 "Id INT, Name VARCHAR(50)" give "CREATE
            // TABLE Orders( Id INT, Name VARCHAR(50) )". An empty TextBox2 gives just "CREATE
            // TABLE Orders". Both texts are inserted exactly as typed.
            var Statement = @"CREATE TABLE " + TextBox1.Text;
            // Only an exactly empty string skips the parentheses; a box holding spaces still adds
            // them.
            if (TextBox2.Text != "") 
                Statement += @"( " + TextBox2.Text + " )";

            // The statement runs on the connection named by the combo box's selected text. If
            // Update throws, the lines below never run, so the inputs stay filled.
            SVDBConnection.Update(CmbDB.SelectedText, Statement);
            SVApplications.Output(Statement);
            TextBox1.Text = "";
            TextBox2.Text = "";

            // Setting -1 and then restoring the index makes the selection change twice. Anything
            // bound to the selection sees a change even though the same connection stays selected.
            var SelectedIndex = CmbDB.SelectedIndex;
            CmbDB.SelectedIndex = -1;
            CmbDB.SelectedIndex = SelectedIndex;

        }



        /// <summary>
        /// Localized text for the key "Create Table", matching the a9a9d0e9 function.
        /// </summary>
        public object Func____11bf76e4_36a0_4a55_a0d0_a516605836d0(ITagProperty[] Dynamic_Tag_Var_For_Script)
        {
        return LanguageEditor.LanguageRuntime.GetValue(@"Create Table");
        }


        public ITagProperty[] GetTags11bf76e4_36a0_4a55_a0d0_a516605836d0()
        {
            return new ITagProperty[0];
        }

        public ITagProperty[] GetScreenTags11bf76e4_36a0_4a55_a0d0_a516605836d0()
        {
            return new ITagProperty[0];
        }

        /// <summary>
        /// Localized text for the key ")".
        /// </summary>
        public object Func____1be44b69_e316_4460_8fd7_6d0ec59e5add(ITagProperty[] Dynamic_Tag_Var_For_Script)
        {
        return LanguageEditor.LanguageRuntime.GetValue(@")");
        }


        public ITagProperty[] GetTags1be44b69_e316_4460_8fd7_6d0ec59e5add()
        {
            return new ITagProperty[0];
        }

        public ITagProperty[] GetScreenTags1be44b69_e316_4460_8fd7_6d0ec59e5add()
        {
            return new ITagProperty[0];
        }

        public void Startup(ILogicalUnit sender)
        {
        // Passes the name "Startup" to RunServiceClient when the screen's startup event fires.
        Kernel.AppClient.RunServiceClientHelper.RunServiceClient("Startup");
        }
        #endregion
    }
}
