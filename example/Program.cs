// The start: does the runtime's part for the Create Table screen on a console.
using System;
using Graphics;
using Graphics.Objects;
using SmartView.CustomLogic;

namespace Example
{
    class Program
    {
        static void Main()
        {
            var document = new ScriptDocument("ScrDBCreateTableTpl01.xml", new ScrDBCreateTableTpl01());
            foreach (var pair in document.Objects)
            {
                if (pair.Value is Label || pair.Value is Button)
                    Console.WriteLine(pair.Key + ": " + pair.Value.Text);
            }
            var database = (ComboBox)document.getScriptGraphicObjectByName("CmbDB");
            Console.WriteLine("Databases: " + string.Join(", ", database.Items) + " (selected: " + database.SelectedText + ")");
            // three lines a table: the database (empty keeps the selection), the table's name, its columns
            string name;
            while ((name = Console.ReadLine()) != null)
            {
                if (name != "")
                    database.SelectedIndex = database.Items.IndexOf(name);
                document.Objects["TextBox1"].Text = Console.ReadLine() ?? "";
                document.Objects["TextBox2"].Text = Console.ReadLine() ?? "";
                document.Raise("Button5", "MouseUp");
            }
            document.Close();
        }
    }
}
