using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Graphics;
using Graphics.Objects;
using Microsoft.Data.Sqlite;
using SmartView.CustomLogic;
using Xunit;

namespace Tests
{
    public class ScreenTests
    {
        private readonly StringWriter m_Output = new StringWriter();
        private readonly ScriptDocument m_Document;
        private readonly ComboBox m_Database;

        /// <summary>
        /// Opens the screen as the example opens it, with no database file yet and the output captured.
        /// </summary>
        public ScreenTests()
        {
            // Pooled connections from an earlier test can keep the database files open, so the
            // pools are cleared before the files are deleted.
            SqliteConnection.ClearAllPools();
            // File.Delete does nothing when the file is missing, so a first run needs no check.
            File.Delete("Plant.db");
            File.Delete("Archive.db");
            // The output is redirected before the document opens, because opening calls the
            // Startup handler, whose output the first test expects.
            Console.SetOut(m_Output);
            m_Document = new ScriptDocument("ScrDBCreateTableTpl01.xml", new ScrDBCreateTableTpl01());
            m_Database = (ComboBox)m_Document.getScriptGraphicObjectByName("CmbDB");
        }

        private string Text(string name)
        {
            return m_Document.Objects[name].Text;
        }

        /// <summary>
        /// Fills the fields as the example does and clicks Create Table.
        /// </summary>
        private void CreateTable(string name, string columns)
        {
            m_Document.Objects["TextBox1"].Text = name;
            m_Document.Objects["TextBox2"].Text = columns;
            m_Document.Raise("Button5", "MouseUp");
        }

        private static List<string> ArchiveColumns(string table)
        {
            var columns = new List<string>();
            using (var db = new SqliteConnection("Data Source=Archive.db"))
            {
                db.Open();
                SqliteCommand command = db.CreateCommand();
                command.CommandText = "SELECT name FROM pragma_table_info($table)";
                command.Parameters.AddWithValue("$table", table);
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                        columns.Add(reader.GetString(0));
                }
            }
            return columns;
        }

        [Fact]
        public void OpenShowsCaptionsAndListsConnectionsFirstSelected()
        {
            // Select(Text) turns each object name into its caption, in the order listed.
            Assert.Equal(new[] { "Database:", "Create Table", "(", "Create Table", ")" }, new[] { "Label1", "Label2", "Label4", "Button5", "Label3" }.Select(Text));
            Assert.Equal(new[] { "Plant", "Archive" }, m_Database.Items);
            Assert.Equal("Plant", m_Database.SelectedText);
            Assert.Contains("Service client: Startup", m_Output.ToString());
        }

        [Fact]
        public void CreateTableWithColumnsRunsOnSelectedDatabaseAndEmptiesFields()
        {
            // Index 1 is the second connection, Archive, as the first test lists them.
            m_Database.SelectedIndex = 1;
            CreateTable("Motors", "Id INTEGER, Name TEXT");

            Assert.Equal(new[] { "Id", "Name" }, ArchiveColumns("Motors"));
            // Plant.db was deleted in the constructor, so its absence shows that nothing opened
            // the unselected connection.
            Assert.False(File.Exists("Plant.db"));
            // The trailing NewLine checks that the printed statement ends right after the closing
            // parenthesis.
            Assert.Contains("CREATE TABLE Motors( Id INTEGER, Name TEXT )" + Environment.NewLine, m_Output.ToString());
            Assert.Equal("", Text("TextBox1"));
            Assert.Equal("", Text("TextBox2"));
            Assert.Equal("Archive", m_Database.SelectedText);
        }

        [Fact]
        public void CreateTableWithoutColumnsHasNoParenthesesAndAnErrorGoesOn()
        {
            m_Database.SelectedIndex = 1;
            CreateTable("Motors", "Id INTEGER, Name TEXT");
            // With no columns, the name box holds the rest of the statement, so this builds Copy
            // from Motors' columns.
            CreateTable("Copy AS SELECT * FROM Motors", "");

            Assert.Equal(new[] { "Id", "Name" }, ArchiveColumns("Copy"));
            Assert.Contains("CREATE TABLE Copy AS SELECT * FROM Motors" + Environment.NewLine, m_Output.ToString());

            // Motors already exists, so this create fails; the error reaches the output, and the
            // fields are still emptied.
            CreateTable("Motors", "Id INTEGER");
            Assert.Contains("table Motors already exists", m_Output.ToString());
            Assert.Contains("CREATE TABLE Motors( Id INTEGER )", m_Output.ToString());
            Assert.Equal("", Text("TextBox1"));
        }

        [Fact]
        public void CloseFreesEveryObject()
        {
            m_Document.Close();

            Assert.All(m_Document.Objects.Values, item => Assert.True(item.Disposed));
        }
    }
}
