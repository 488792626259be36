using System.IO;
using System.Linq;
using Graphics;
using Graphics.Objects;
using SmartView.CustomLogic;
using Xunit;

namespace Tests
{
    public class ScreenTests
    {
        /// <summary>
        /// Opens the screen as the example opens it, with no database file yet.
        /// </summary>
        private static ScriptDocument Open()
        {
            File.Delete("Plant.db");
            File.Delete("Archive.db");
            return new ScriptDocument("ScrDBCreateTableTpl01.xml", new ScrDBCreateTableTpl01());
        }

        [Fact]
        public void OpenShowsCaptionsAndListsConnectionsFirstSelected()
        {
            ScriptDocument document = Open();

            var captions = new[] { "Label1", "Label2", "Label4", "Button5", "Label3" }.Select(name => document.Objects[name].Text);
            Assert.Equal(new[] { "Database:", "Create Table", "(", "Create Table", ")" }, captions);
            var database = (ComboBox)document.getScriptGraphicObjectByName("CmbDB");
            Assert.Equal(new[] { "Plant", "Archive" }, database.Items);
            Assert.Equal("Plant", database.SelectedText);
        }
    }
}
