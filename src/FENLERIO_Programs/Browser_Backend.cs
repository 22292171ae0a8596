/*
 * Exposes a class to script running in a WinForms WebBrowser so page script can call its public
 * methods to save and load text files in a GoalSettings folder under the user's local application
 * data. SaveData and LoadData both resolve names through SettingsFilePath, which keeps the result
 * inside that folder. TestSaveAndLoad writes a fixed file into three per-user folders, then reads
 * each back into a message box.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace Test_Browser
{
    // This class is where i will create  themain functions that interact with the webbrowser between C# and Javascript
    // the main way they interact, we can invoke functions on either side
    [System.Runtime.InteropServices.ComVisible(true)]
    public class SerializerFunctions
    {
        /// <summary>
        /// This is just a class used to test mayn different things with the webbrowser component and security related conserns
        /// </summary>
        /// <param name="webBrowserComponent"></param>
        private WebBrowser browser;
        /// <summary>
        /// Assigning this instance as ObjectForScripting lets page script call its public methods
        /// through window.external; the WebBrowser accepts it only because the class is marked
        /// ComVisible.
        /// </summary>
        public SerializerFunctions(WebBrowser webBrowserComponent)
        {
            browser = webBrowserComponent;
            browser.ObjectForScripting = this;
        }
        /// <summary>
        /// Writes all three files first and only then reads them, so each message box shows what
        /// the write phase stored in that location.
        /// </summary>
        public void TestSaveAndLoad()
        {
            if (!Directory.Exists(MyDocumentsPath))
            {
                Directory.CreateDirectory(MyDocumentsPath);
            }
            if (!Directory.Exists(AppDataPath))
            {
                Directory.CreateDirectory(AppDataPath);
            }
            if (!Directory.Exists(LocalAppDataPath))
            {
                Directory.CreateDirectory(LocalAppDataPath);
            }

            using (FileStream stream = File.Open(LocalAppDataPath + FileName, FileMode.OpenOrCreate))
            {
                StreamWriter writer = new StreamWriter(stream);
                writer.Write("Able to save and load data to Test Location 1");
                writer.Close();
            }
            using (FileStream stream = File.Open(AppDataPath + FileName, FileMode.OpenOrCreate))
            {
                StreamWriter writer = new StreamWriter(stream);
                writer.Write("Able to save and load data to Test Location 2");
                writer.Close();
            }
            using (FileStream stream = File.Open(MyDocumentsPath+ FileName, FileMode.OpenOrCreate))
            {
                StreamWriter writer = new StreamWriter(stream);
                writer.Write("Able to save and load data to Test Location 3");
                writer.Close();
            }//Save datas above

            using (FileStream stream = File.Open(LocalAppDataPath + FileName, FileMode.OpenOrCreate))
            {
                StreamReader reader = new StreamReader(stream);
                MessageBox.Show(reader.ReadToEnd());
                reader.Close();
                
            }
            using (FileStream stream = File.Open(AppDataPath + FileName, FileMode.OpenOrCreate))
            {
                StreamReader reader = new StreamReader(stream);
                MessageBox.Show(reader.ReadToEnd());
                reader.Close();
            }
            using (FileStream stream = File.Open(MyDocumentsPath + FileName, FileMode.OpenOrCreate))
            {
                StreamReader reader = new StreamReader(stream);
                MessageBox.Show(reader.ReadToEnd());
                reader.Close();
            }
        }
        /// <summary>
        /// Every test location uses this one name, so the three files differ only by folder.
        /// </summary>
        private string FileName
        {
            get
            {
                return "SomeTextFile.txt";
            }
        }

        /// <summary>
        /// FileMode.Create truncates an existing file, so a save fully replaces the earlier
        /// contents rather than overwriting a prefix.
        /// </summary>
        public void SaveData(string fileName, string fileData)
        {
            if (!Directory.Exists(LocalAppDataPath))
            {
                Directory.CreateDirectory(LocalAppDataPath);
            }

            using (FileStream stream = File.Open(SettingsFilePath(fileName), FileMode.Create))
            {
                StreamWriter writer = new StreamWriter(stream);
                writer.Write(fileData);
                writer.Close();
            }
        }

        /// <summary>
        /// A missing file is created empty by OpenOrCreate, so loading an unsaved name returns an
        /// empty string instead of throwing.
        /// </summary>
        public string LoadData(string fileName)
        {
            string outData = "";
            // CreateDirectory does nothing if the folder already exists, so no existence check is
            // needed here.
            Directory.CreateDirectory(LocalAppDataPath);

            using (FileStream stream = File.Open(SettingsFilePath(fileName), FileMode.OpenOrCreate))
            {
                StreamReader reader = new StreamReader(stream);
                outData = reader.ReadToEnd();
                reader.Close();

            }

            return outData;
        }

        /// <summary>
        /// Appends ".txt" and resolves any relative segments before comparing against the base. For
        /// example, "..\other" resolves to LocalApplicationData\other.txt, which does not start
        /// with the GoalSettings folder, so it throws. A null name concatenates to just ".txt".
        /// </summary>
        private string SettingsFilePath(string fileName)
        {
            string basePath = Path.GetFullPath(LocalAppDataPath);
            string fullPath = Path.GetFullPath(Path.Combine(basePath, fileName + ".txt"));
            // The base keeps its trailing backslash, so a sibling such as GoalSettingsX fails this
            // prefix test; a rooted name, which Path.Combine returns unchanged, fails it too.
            if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("The file name must refer to a file inside the settings folder.", "fileName");
            }
            return fullPath;
        }

        /// <summary>
        /// The trailing backslash lets callers append a file name by plain concatenation, as
        /// TestSaveAndLoad does.
        /// </summary>
        private string LocalAppDataPath
        {
            get
            {
                return System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + @"\GoalSettings" + @"\";
            }
        }
        private string AppDataPath
        {
            get
            {
                return System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\GoalSettings" + @"\";
            }
        }
        private string MyDocumentsPath
        {
            get
            {
                return System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\GoalSettings" + @"\";
            }
        }

    }
}
