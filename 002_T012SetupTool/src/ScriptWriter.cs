/*
 * Builds a Renesas command script. It reads the first Renesas row through Menu.db and writes that
 * row's commands, one per line, to the file at scriptLocation, with fileName placed inside the
 * download command. Menu must already be constructed, since Menu.db is null until then.
 */
using System.Linq;
using System.IO;

namespace T012SetupTool
{
    class ScriptWriter
    {
        private Renesas renesas;

        /* Writes out script file to script folder for Renesas */
        public void writeScript(string scriptLocation, string fileName)
        {
            readRenesasCommands();

            /* Write to Renesas Directory*/
            using (TextWriter tw = new StreamWriter(scriptLocation))
            {
                tw.WriteLine(renesas.Workspace);
                tw.WriteLine(renesas.Disconnect);
                tw.WriteLine(renesas.ID);
                tw.WriteLine(renesas.Connect);
                // The parts are joined with no separators, so any spaces must already be inside
                // Download and DownloadOpt1.
                string download = renesas.Download + fileName + renesas.DownloadOpt1;
                tw.WriteLine(download);
                tw.WriteLine(renesas.Pause);
                tw.WriteLine(renesas.Disconnect);
                tw.WriteLine(renesas.DeleteScript);
                tw.Close();
            }
        }

        /* reads in Renesas commands */
        private void readRenesasCommands()
        {
            renesas = Menu.db.Renesas.First();
        }
    }
}
