/*
 * Reads and edits the level attribute of the first requestedExecutionLevel element in the manifest
 * stored at the running program's path plus ".manifest". The constructor loads that file once, and
 * the level property reads from this copy or writes the attribute and saves the whole document
 * back.
 */
using System;
using System.Xml;

namespace InstallControler.XML
{
    class ControlRequestedExecutionLevel
    {
        private XmlDocument xdoc;
        public ControlRequestedExecutionLevel()
        {
            xdoc = new XmlDocument();
            // With no resolver, external resources the manifest references are not fetched during
            // Load.
            xdoc.XmlResolver = null;
            try
            {
                // A missing or malformed file leaves an empty document, so reads of level return
                // "" and writes do nothing.
                xdoc.Load(GetFilePath());
            }
            catch
            {
            }
        }
        private string GetFilePath()
        {
            // Argument 0 is the program path, so "setup.exe" maps to "setup.exe.manifest".
            return System.Environment.GetCommandLineArgs()[0] + ".manifest";
        }
        private XmlElement GetrequestedExecutionLevelElement()
        {
            try
            {
                // On an empty document this is null, and the resulting exception is caught below,
                // returning null.
                XmlElement element = xdoc.DocumentElement;
                XmlNodeList xnl = element.GetElementsByTagName("requestedExecutionLevel");
                // Item(0) gives null when no element matches, and only the first match is ever
                // used.
                return (XmlElement)xnl.Item(0);
            }
            catch { }
            return null;
        }
        private string Getlevel()
        {
            XmlElement e = GetrequestedExecutionLevelElement();
            if (e == null)
            {
                return "";
            }
            return e.GetAttribute("level");
        }
        private void Setlevel(string value)
        {
            XmlElement e = GetrequestedExecutionLevelElement();
            if (e == null)
            {
                return;
            }
            e.SetAttribute("level", value);
            xdoc.Save(GetFilePath());
        }
        public string level
        {
            get { return Getlevel(); }
            set { Setlevel(value); }
        }
    }
}
