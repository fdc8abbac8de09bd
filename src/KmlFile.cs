/*
 * Loads a KML file into a WinForms TreeNode hierarchy. The constructor reads the whole file,
 * neutralises the default namespace, loads the XML and passes kml/Document to GetTree. GetTree
 * recurses through Folder elements and turns each Placemark with a name and coordinates into a
 * leaf whose Tag is a KmlPlaceMark. Tree stays null when the file is missing, the root is not
 * found or the root has no name.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Windows.Forms;

class KmlFile
{
    public TreeNode Tree;
    public KmlFile(string KmlFileName)
    {
        if (!File.Exists(KmlFileName))
        {
            return;
        }
        FileStream fs = new FileStream(KmlFileName, FileMode.Open, FileAccess.Read, FileShare.None);
        StreamReader sr = new StreamReader(fs);
        string str = sr.ReadToEnd();
        sr.Close();
        fs.Close();
        // Renaming the xmlns attribute drops the default namespace, so the unprefixed XPath paths
        // below can match the elements.
        str = str.Replace("xmlns=", "xxxxx=");
        XmlDocument doc = new XmlDocument();
        // With no resolver set, external DTDs and entities referenced by the file are not fetched.
        doc.XmlResolver = null;
        doc.LoadXml(str);
        XmlNode KmlRoot = doc.SelectSingleNode("kml/Document");
        if (KmlRoot == null)
        {
            MessageBox.Show("未能识别的KML文件！");
            return;
        }
        this.Tree = GetTree(KmlRoot);
    }

    private string RemoveXmlns(string XmlFile)
    {
        int PosStart = XmlFile.IndexOf("<kml");
        if (PosStart < 0)
        {
            return XmlFile;
        }
        PosStart = PosStart + 4;
        int PosEnd = XmlFile.IndexOf(">", PosStart);
        return XmlFile.Remove(PosStart, PosEnd - PosStart);
    }

    private TreeNode GetTree(XmlNode KmlRoot)
    {
        XmlNode xn1 = KmlRoot.SelectSingleNode("name");
        // A folder without a name element returns null, and the caller skips it along with
        // everything inside it.
        if (xn1 == null)
        {
            return null;
        }
        TreeNode ReturnTree = new TreeNode(xn1.InnerText);
        XmlNodeList xnl = KmlRoot.SelectNodes("Folder");
        TreeNode t1;
        foreach (XmlNode xn in xnl)
        {
            t1 = GetTree(xn);
            if (t1 != null)
            {
                ReturnTree.Nodes.Add(t1);
            }
        }
        xnl = KmlRoot.SelectNodes("Placemark");
        foreach (XmlNode xn in xnl)
        {
            XmlNode xn2 = xn.SelectSingleNode("name");
            // Point coordinates win; LineString coordinates are used only when the placemark has
            // no Point.
            XmlNode xn3 = xn.SelectSingleNode("Point/coordinates");
            if (xn3 == null)
            {
                xn3 = xn.SelectSingleNode("LineString/coordinates");
            }
            if (xn2 != null && xn3 != null)
            {
                TreeNode t = new TreeNode(xn2.InnerText);
                t.Tag = new KmlPlaceMark(xn2.InnerText, xn3.InnerText);
                ReturnTree.Nodes.Add(t);
            }
        }
        return ReturnTree;
    }
}
