/*
 * Adds a list of image file names for a cube image to an import job. Names can be added one at a
 * time or the list set whole.
 */
using System.Collections.Generic;
using System.Reflection;

namespace TaskModel.TaskModel
{
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public interface ICyImportCubeImageJob : ICyImportJob
    {
        void AddFileName(string fileName);
        IList<string> FileNames { get; set; }
    }
}
