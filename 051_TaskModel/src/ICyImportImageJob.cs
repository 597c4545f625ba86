/*
 * Adds the perspective camera model of the imported image to an import job.
 */
using SelviZa.TruViewPublish.API.Interface;
using System.Reflection;

namespace TaskModel
{
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public interface ICyImportImageJob : ICyImportJob
    {
        ICyImpPerspectiveCameraModel CameraModel { get; set; }
    }
}
