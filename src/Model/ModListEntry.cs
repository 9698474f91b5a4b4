/*
 * Wraps one mod archive file whose extension is its on/off switch. ".disabled" means off and any
 * other extension means on. Enable and Disable rename the file between ".zip" and ".disabled" and
 * then refresh the cached file info.
 */
using System;
using System.Resources;
using System.IO;
namespace Ls13ModCommander.Model
{
    public class ModListEntry
    {
        private string name;
        public bool Disabled { get { return baseInfo.Extension == ".disabled"; } }
        /// <summary>
        /// With Name "Tractor" and the file "tractorPack.zip" this yields "Tractor (tractorPack)";
        /// with no Name it yields "tractorPack".
        /// </summary>
        public string DisplayName { get { return String.IsNullOrEmpty(name) ? Path.GetFileNameWithoutExtension(baseInfo.Name) : String.Format("{0} ({1})", name, Path.GetFileNameWithoutExtension(baseInfo.Name)); } }
        public string Name { get { return name; } set { name = value; } }
        public string FilePath { get { return baseInfo.FullName; } }
        private System.IO.FileInfo baseInfo;

        public ModListEntry(string path)
        {
            this.baseInfo = new FileInfo(path);
        }

        public void Enable()
        {
            if (this.Disabled)
            {
                // MoveTo also points baseInfo at the new path, so FilePath and Disabled follow the
                // rename.
                this.baseInfo.MoveTo(Path.ChangeExtension(this.FilePath, ".zip"));
                this.baseInfo.Refresh();
            }
        }

        public void Disable()
        {
            if (!this.Disabled)
            {
                this.baseInfo.MoveTo(Path.ChangeExtension(this.FilePath, ".disabled"));
                this.baseInfo.Refresh();
            }
        }

        public override string ToString()
        {
            return this.DisplayName;
        }
    }
}
