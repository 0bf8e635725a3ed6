/*
 * Reads a playlist file and adds each local media file it references to the join-audio form
 * through AddFile. ImportList chooses a parser by file extension: XSPF and ASX are loaded as XML
 * after namespace declarations are stripped, PLS is scanned with a regular expression, and any
 * other file is read as one entry per line. Each parser resolves relative entries against the
 * playlist's folder and adds a file only when its extension appears in
 * Module.AcceptableMediaInputPattern. A named folder has every one of its files added without that
 * check. Errors are swallowed, so a bad list adds nothing or only part of its entries.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;


namespace SimpleMP3Cutter
{
    internal class ImportListHelper
    {
        /// <summary>
        /// The extension test ignores case, so .XSPF, .PLS and .ASX go to their own parsers, and
        /// everything else falls through to the line-based reading below.
        /// </summary>
        public static void ImportList(string listfilepath, frmJoinAudio fJoinAudio)
        {
            if (listfilepath.ToLower().EndsWith(".xspf"))
            {
                ImportListXSPF(listfilepath, fJoinAudio);
                return;
            }
            else if (listfilepath.ToLower().EndsWith(".pls"))
            {
                ImportListPLS(listfilepath, fJoinAudio);
                return;
            }
            else if (listfilepath.ToLower().EndsWith(".asx"))
            {
                ImportListASX(listfilepath, fJoinAudio);
                return;
            }

            try
            {
                // The default system encoding is used unless the file starts with a byte order
                // mark, which then selects the encoding.
                using (System.IO.StreamReader sr = new System.IO.StreamReader(listfilepath, System.Text.Encoding.Default, true))
                {
                    string line = null;
                    while ((line = sr.ReadLine()) != null)
                    {
                        if (!line.StartsWith("#")) // not a comment
                        {
                            string newline = line;
                            try
                            {
                                // A quoted entry keeps only the text between the opening quote and
                                // the next matching quote, so "C:\a b.mp3" extra gives C:\a b.mp3.
                                // With no closing quote the line is used whole.
                                if (line.StartsWith("\""))
                                {
                                    int secondquote = line.IndexOf("\"", 1);
                                    if (secondquote > 0)
                                    {
                                        newline = line.Substring(1, secondquote - 1);
                                    }
                                }
                                else if (line.StartsWith("'"))
                                {
                                    int secondquote = line.IndexOf("'", 1);
                                    if (secondquote > 0)
                                    {
                                        newline = line.Substring(1, secondquote - 1);
                                    }
                                }
                            }
                            catch (Exception exc) { }

                            line = newline;

                            // Path.Combine returns a rooted entry unchanged, so absolute paths
                            // stay as they are and relative ones are taken from the playlist's
                            // folder. An exception here or while adding ends the import, since
                            // only the outer catch covers these steps.
                            line = Path.Combine(Path.GetDirectoryName(listfilepath), line);
                            line = Path.GetFullPath(line);

                            if (File.Exists(line))
                            {
                                // The test looks for "*" plus the lowercase extension anywhere in
                                // the pattern text, for example "*.mp3".
                                if (Module.AcceptableMediaInputPattern.IndexOf("*" + Path.GetExtension(line).ToLower()) >= 0)
                                {
                                    fJoinAudio.AddFile(line);
                                }
                            }
                            else if (Directory.Exists(line))
                            {
                                // Only the folder's top level is listed, and its files are added
                                // without the extension test.
                                string[] files = Directory.GetFiles(line);
                                for (int i = 0; i < files.Length; i++)
                                {
                                    fJoinAudio.AddFile(files[i]);
                                }
                            }

                        }
                    }
                }
            }
            catch (Exception exc) { }
        }


        /// <summary>
        /// Removes the text from each xmlns= declaration to the end of its tag, so XPath queries
        /// without a namespace manager can match plain element names. For example, &lt;playlist
        /// version="1" xmlns="x"&gt; becomes &lt;playlist version="1" &gt;. Prefixed declarations
        /// such as xmlns:a are not matched.
        /// </summary>
        private static string RemoveXmlnsFromXml(string xml)
        {
            Regex r = new Regex("<[^>]+(?<ns>xmlns\\s*=\\s*[^>]+)>");
            MatchCollection mc = r.Matches(xml);
            string newxml = xml;
            int shiftpos = 0;
            if (mc.Count > 0)
            {
                for (int i = 0; i < mc.Count; i++)
                {
                    // Match positions refer to the original text, so the total length already
                    // removed is subtracted: after a 20-character removal, a match at 150 is cut
                    // at 130.
                    int pos = mc[i].Groups["ns"].Index;
                    pos = pos - shiftpos;
                    newxml = newxml.Substring(0, pos) + newxml.Substring(pos + mc[i].Groups["ns"].Length);
                    shiftpos += mc[i].Groups["ns"].Length;
                }
            }

            return newxml;
        }

        public static void ImportListXSPF(string listfilepath, frmJoinAudio fJoinAudio)
        {
            try
            {
                XmlDocument doc = new XmlDocument();

                doc.XmlResolver = null; // to avoid downloading of internet resources, like the namespace uri which internally it is the same file, but it does not recognize

                string xmldata = System.IO.File.ReadAllText(listfilepath);

                xmldata = ImportListHelper.RemoveXmlnsFromXml(xmldata);

                doc.LoadXml(xmldata);

                // Every track element at any depth is read, and tracks without a location child
                // are passed over.
                XmlNodeList nodelist = doc.DocumentElement.SelectNodes("//track");

                if (nodelist == null) return;

                for (int i = 0; i < nodelist.Count; i++)
                {
                    XmlNode xn_location = nodelist[i].SelectSingleNode("location");
                    if (xn_location != null)
                    {
                        string file = xn_location.InnerText;

                        if (file.StartsWith("file:///"))
                        {
                            file = file.Substring("file:///".Length);
                            file = Path.Combine(Path.GetDirectoryName(listfilepath), file);
                            file = Path.GetFullPath(file);
                        }
                        else if (file.IndexOf("://") < 0)
                        {
                            file = Path.Combine(Path.GetDirectoryName(listfilepath), file);
                            file = Path.GetFullPath(file);
                        }


                        string line = file;


                        // A failure on one entry skips just that entry.
                        try
                        {
                            if (File.Exists(line))
                            {
                                if (Module.AcceptableMediaInputPattern.IndexOf("*" + Path.GetExtension(line).ToLower()) >= 0)
                                {
                                    fJoinAudio.AddFile(line);
                                }
                            }
                            else if (Directory.Exists(line))
                            {
                                string[] files = Directory.GetFiles(line);
                                for (int i2 = 0; i2 < files.Length; i2++)
                                {
                                    fJoinAudio.AddFile(files[i2]);
                                }
                            }
                        }
                        catch (Exception exc2) { }

                    }
                }
            }
            catch (Exception exc) { }
        }

        public static void ImportListPLS(string listfilepath, frmJoinAudio fJoinAudio)
        {
            // Each match stops at a line feed because . does not match \n but does match \r, hence
            // the TrimEnd below. For example, File1=song.mp3\r\n yields song.mp3.
            Regex r = new Regex(@"File\d+=(?<file>.+)", RegexOptions.Multiline);
            try
            {
                string data = System.IO.File.ReadAllText(listfilepath);
                MatchCollection mc = r.Matches(data);
                for (int i = 0; i < mc.Count; i++)
                {
                    string line = "";
                    try
                    {
                        line = mc[i].Groups["file"].Value.TrimEnd('\r');

                        if (line.IndexOf("://") >= 0 && !line.ToLower().StartsWith("file:///"))
                        {
                            continue;
                        }

                        line = Path.Combine(Path.GetDirectoryName(listfilepath), line);

                        line = Path.GetFullPath(line);

                        if (File.Exists(line))
                        {
                            if (Module.AcceptableMediaInputPattern.IndexOf("*" + Path.GetExtension(line).ToLower()) >= 0)
                            {
                                fJoinAudio.AddFile(line);
                            }
                        }
                        else if (Directory.Exists(line))
                        {
                            string[] files = Directory.GetFiles(line);
                            for (int i3 = 0; i3 < files.Length; i3++)
                            {
                                fJoinAudio.AddFile(files[i3]);
                            }
                        }
                    }
                    catch (Exception exc2) { }
                }
            }
            catch (Exception exc) { }
        }
        

        public static void ImportListASX(string listfilepath, frmJoinAudio fJoinAudio)
        {
            try
            {
                // https://en.wikipedia.org/wiki/Advanced_Stream_Redirector

                XmlDocument doc = new XmlDocument();

                doc.XmlResolver = null; // to avoid downloading of internet resources, like the namespace uri which internally it is the same file, but it does not recognize

                string xmldata = System.IO.File.ReadAllText(listfilepath);

                xmldata = ImportListHelper.RemoveXmlnsFromXml(xmldata);

                doc.LoadXml(xmldata);

                // Each ref element's href attribute names one entry; refs without href are
                // ignored.
                XmlNodeList nodelist = doc.DocumentElement.SelectNodes("//ref");

                if (nodelist == null) return;

                for (int i = 0; i < nodelist.Count; i++)
                {
                    if (nodelist[i].Attributes["href"]!=null)
                    {
                        string file = nodelist[i].Attributes["href"].Value;

                        if (file.StartsWith("file:///"))
                        {
                            file = file.Substring("file:///".Length);
                            file = Path.Combine(Path.GetDirectoryName(listfilepath), file);
                            file = Path.GetFullPath(file);
                        }
                        else
                        {
                            if (file.IndexOf("://")>=0)
                            {
                                continue;
                            }
                            else
                            {
                                file = Path.Combine(Path.GetDirectoryName(listfilepath), file);
                                file = Path.GetFullPath(file);
                            }
                        }


                        string line = file;


                        try
                        {
                            if (File.Exists(line))
                            {
                                if (Module.AcceptableMediaInputPattern.IndexOf("*" + Path.GetExtension(line).ToLower()) >= 0)
                                {
                                    fJoinAudio.AddFile(line);
                                }
                            }
                            else if (Directory.Exists(line))
                            {
                                string[] files = Directory.GetFiles(line);
                                for (int i2 = 0; i2 < files.Length; i2++)
                                {
                                    fJoinAudio.AddFile(files[i2]);
                                }
                            }
                        }
                        catch (Exception exc2) { }
                    }

                }
            }
            catch (Exception exc) { }
        }
    }
}
