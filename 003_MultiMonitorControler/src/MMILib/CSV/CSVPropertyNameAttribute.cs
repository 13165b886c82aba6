/*
 * Attribute whose Name replaces a property's name in the header row that CSVFileWriter writes.
 */
using System;

namespace MMILib.CSV
{
    public class CSVPropertyNameAttribute: Attribute
    {
        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
    }
}
