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
        }
    }
}
