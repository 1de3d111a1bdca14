/*
 * Keeps the layouts of dock managers, bar managers, grid views and forms as files in one per-user
 * directory. Every save goes through Save, which creates the directory and overwrites the file,
 * and every load goes through Open, which prefers the saved file and falls back to a resource when
 * a ResourceManager is given. IO and access errors are written to Trace rather than thrown, so a
 * layout that cannot be saved or read leaves the screen as it is. Dock layouts hold only each tool
 * window's size by key. SaveLayout stores and restores form or control bounds by reusing the same
 * Save and Open with no resource.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ActiproSoftware.UIStudio.Dock;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;

namespace Quest.Tuning.Common
{
    /// <summary>
    /// Saves and loads the layout of a screen's parts as XML files in
    /// &lt;LocalApplicationData&gt;/QuestTuning/Layouts. When a part has no file yet, the default
    /// layout of the same name (without extension) is taken from the resource manager, if there is one;
    /// otherwise the part keeps the layout it was built with.
    /// </summary>
    public static class SaveLoadLayout
    {
        public static string LayoutDirectory
        {
            // Computed on each call, so it follows the current user's local application data
            // folder.
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "QuestTuning", "Layouts"); }
        }

        public static void LoadDockManager(ResourceManager aResource, DockManager aDockManager, string aFileName)
        {
            // Open may return null; using accepts a null stream, and ReadDockLayout then returns
            // without change.
            using (Stream vStream = Open(aResource, aFileName))
                ReadDockLayout(aDockManager, vStream);
        }

        public static void LoadBarManager(ResourceManager aResource, BarManager aBarManager, string aFileName)
        {
            // With neither a saved file nor a resource the stream is null and the bar manager
            // keeps its built layout.
            using (Stream vStream = Open(aResource, aFileName))
                if (vStream != null)
                    aBarManager.RestoreLayoutFromStream(vStream);
        }

        public static void LoadGridView(ResourceManager aResource, GridView aGridView, string aFileName)
        {
            using (Stream vStream = Open(aResource, aFileName))
                if (vStream != null)
                    aGridView.RestoreLayoutFromStream(vStream);
        }

        public static void LoadLayoutFromResource(ResourceManager aResource, DockManager aDockManager, string aFileName)
        {
            // Reads the resource default only, ignoring any saved file, so a screen can go back to
            // its default docking.
            using (Stream vStream = FromResource(aResource, aFileName))
                ReadDockLayout(aDockManager, vStream);
        }

        public static void DeleteLayout(string aFileName)
        {
            try
            {
                // File.Delete does not throw for a missing file; a missing directory throws
                // DirectoryNotFoundException, an IOException, which is caught here.
                File.Delete(PathOf(aFileName));
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                Trace.WriteLine("Cannot delete layout " + aFileName + ": " + e.Message);
            }
        }

        /// <summary>Writes the size of each tool window, by key.</summary>
        public static void SaveDockManager(DockManager aDockManager, string aFileName)
        {
            // Writes e.g. <DockLayout><ToolWindow Key="Sql" Width="300"
            // Height="200"/></DockLayout>; ReadDockLayout applies these numbers to DockedSize.
            Save(aFileName, vStream =>
            {
                using (XmlWriter vWriter = XmlWriter.Create(vStream, new XmlWriterSettings { Indent = true }))
                {
                    vWriter.WriteStartElement("DockLayout");
                    for (int i = 0; i < aDockManager.ToolWindows.Count; i++)
                    {
                        ToolWindow vWindow = aDockManager.ToolWindows[i];
                        vWriter.WriteStartElement("ToolWindow");
                        vWriter.WriteAttributeString("Key", vWindow.Key ?? string.Empty);
                        vWriter.WriteAttributeString("Width", vWindow.Width.ToString());
                        vWriter.WriteAttributeString("Height", vWindow.Height.ToString());
                        vWriter.WriteEndElement();
                    }
                    vWriter.WriteEndElement();
                }
            });
        }

        public static void SaveBarManager(BarManager aBarManager, string aFileName)
        {
            // The method group converts to Action<Stream>, so the bar manager writes straight into
            // the created file.
            Save(aFileName, aBarManager.SaveLayoutToStream);
        }

        public static void SaveGridView(GridView aGridView, string aFileName)
        {
            Save(aFileName, aGridView.SaveLayoutToStream);
        }

        internal static string PathOf(string aFileName)
        {
            return Path.Combine(LayoutDirectory, aFileName);
        }

        internal static void Save(string aFileName, Action<Stream> aWrite)
        {
            try
            {
                // Created before File.Create, which fails when the directory is missing; it does
                // nothing if the directory exists.
                Directory.CreateDirectory(LayoutDirectory);
                // File.Create truncates an existing file, and the stream is closed before Save
                // returns. Exceptions other than IO or access errors thrown by aWrite reach the
                // caller.
                using (Stream vStream = File.Create(PathOf(aFileName)))
                    aWrite(vStream);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                Trace.WriteLine("Cannot save layout " + aFileName + ": " + e.Message);
            }
        }

        /// <summary>The saved layout file, else the default from the resources, else null.</summary>
        internal static Stream Open(ResourceManager aResource, string aFileName)
        {
            try
            {
                // A file that exists but cannot be opened, for example because it is locked, is
                // traced and treated as absent, so the resource default is tried next.
                if (File.Exists(PathOf(aFileName)))
                    return File.OpenRead(PathOf(aFileName));
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                Trace.WriteLine("Cannot read layout " + aFileName + ": " + e.Message);
            }
            return FromResource(aResource, aFileName);
        }

        private static Stream FromResource(ResourceManager aResource, string aFileName)
        {
            if (aResource == null)
                return null;
            object vLayout;
            try
            {
                // The resource name is the file name without its extension, e.g. "ScanMain.xml"
                // looks up "ScanMain". GetObject returns null for an unknown name;
                // MissingManifestResourceException means the resources cannot be found at all.
                vLayout = aResource.GetObject(Path.GetFileNameWithoutExtension(aFileName));
            }
            catch (MissingManifestResourceException)
            {
                return null;
            }
            // A string resource is encoded as UTF-8 and a byte array is used as is; any other
            // type, or null, gives no stream.
            if (vLayout is string)
                return new MemoryStream(Encoding.UTF8.GetBytes((string)vLayout));
            if (vLayout is byte[])
                return new MemoryStream((byte[])vLayout);
            return null;
        }

        private static void ReadDockLayout(DockManager aDockManager, Stream aStream)
        {
            if (aStream == null)
                return;
            XmlDocument vDoc = new XmlDocument();
            try
            {
                vDoc.Load(aStream);
            }
            catch (XmlException)
            {
                // Malformed XML leaves every tool window at its current size.
                return;
            }
            foreach (XmlElement vSaved in vDoc.GetElementsByTagName("ToolWindow"))
            {
                int vWidth, vHeight;
                // Entries with a missing, non-numeric or non-positive size are skipped, e.g.
                // Width="0".
                if (!int.TryParse(vSaved.GetAttribute("Width"), out vWidth) || !int.TryParse(vSaved.GetAttribute("Height"), out vHeight)
                    || vWidth <= 0 || vHeight <= 0)
                    continue;
                // A saved entry sets every tool window with the same key, and an entry whose key
                // matches no window is ignored.
                for (int i = 0; i < aDockManager.ToolWindows.Count; i++)
                    if (aDockManager.ToolWindows[i].Key == vSaved.GetAttribute("Key"))
                        aDockManager.ToolWindows[i].DockedSize = new Size(vWidth, vHeight);
            }
        }
    }

    /// <summary>Saves and restores the position and size of a form or control in the layout directory.</summary>
    public class SaveLayout
    {
        public SaveLayout()
        {
        }

        public void SaveFormLayout(string aFileName, Control aControl)
        {
            if (aControl == null)
                return;
            // For a form, DesktopBounds is taken from the desktop working area; for any other
            // control, Bounds is relative to its parent. LoadFormLayout writes back through the
            // same property.
            Rectangle vBounds = aControl is Form ? ((Form)aControl).DesktopBounds : aControl.Bounds;
            SaveLoadLayout.Save(aFileName, vStream =>
            {
                using (XmlWriter vWriter = XmlWriter.Create(vStream, new XmlWriterSettings { Indent = true }))
                {
                    vWriter.WriteStartElement("FormLayout");
                    vWriter.WriteAttributeString("Left", vBounds.Left.ToString());
                    vWriter.WriteAttributeString("Top", vBounds.Top.ToString());
                    vWriter.WriteAttributeString("Width", vBounds.Width.ToString());
                    vWriter.WriteAttributeString("Height", vBounds.Height.ToString());
                    vWriter.WriteEndElement();
                }
            });
        }

        /// <summary>Gives the control the bounds SaveFormLayout saved; without a readable file it keeps its own.</summary>
        public void LoadFormLayout(string aFileName, Control aControl)
        {
            if (aControl == null)
                return;
            XmlDocument vDoc = new XmlDocument();
            // A null resource means only a saved file is used; there is no default for form
            // bounds.
            using (Stream vStream = SaveLoadLayout.Open(null, aFileName))
            {
                if (vStream == null)
                    return;
                try
                {
                    vDoc.Load(vStream);
                }
                catch (XmlException)
                {
                    return;
                }
            }
            int vLeft, vTop, vWidth, vHeight;
            // All four attributes must parse; a missing one returns an empty string, TryParse
            // fails, and the control keeps its bounds.
            XmlElement vSaved = vDoc.DocumentElement;
            if (!int.TryParse(vSaved.GetAttribute("Left"), out vLeft) || !int.TryParse(vSaved.GetAttribute("Top"), out vTop)
                || !int.TryParse(vSaved.GetAttribute("Width"), out vWidth) || !int.TryParse(vSaved.GetAttribute("Height"), out vHeight))
                return;
            // The saved rectangle is applied as read, with no check that it is on screen or
            // non-empty.
            Rectangle vBounds = new Rectangle(vLeft, vTop, vWidth, vHeight);
            if (aControl is Form)
                ((Form)aControl).DesktopBounds = vBounds;
            else
                aControl.Bounds = vBounds;
        }
    }
}
