using System;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using TaskModel;

namespace ImportConverter
{
    public class TreeViewImageHelper
    {
        private static string assemblyname;
        private static Assembly assembly;

        /// <summary>
        /// Helper to create the image list of tree view component
        /// </summary>
        /// <returns></returns>
        public ImageList CreateImageList()
        {
            ImageList imglist = new ImageList();
       
            string[] bitmaps = 
            {
				"cloud.bmp",
				"project.bmp",
                "projectCbc.bmp",
                "projectC10.bmp",
                "stationicon.bmp",
                "scanworldicon.bmp",
                "targeticon.bmp",
                "imageicon.bmp",
				null
			};

             // The array ends with a null sentinel, and the loop stops at the first null, so every
             // name must come before it.
             for (int i = 0; bitmaps[i] != null; i++)
             {
                using (Stream stream = GetEmbeddedFile(bitmaps[i]))
                {                    
                    // A missing resource gives no image and is skipped. Every later image then
                    // moves down one index, and GetImageIndex no longer matches.
                    if (stream != null)
                    {
                        imglist.Images.Add(Image.FromStream(stream));
                    }
                }
            }

            // This relies on GetEmbeddedFile having already set the static assembly, so it throws
            // if the loop never ran.
            string[] names = assembly.GetManifestResourceNames();

            foreach (string name in names)
            {
                Console.WriteLine(name);
            }

            return imglist;

        }

        /// <summary>
        /// Get the bitmap from the resource
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public Stream GetEmbeddedFile(string fileName)
        {
            if(null == assemblyname)
            {
                assemblyname = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
            }

            if(null == assembly)
            {
                assembly = System.Reflection.Assembly.Load(assemblyname);
            }

            Stream stream = null;

            try
            {
                // The resource name is the assembly name, then ".resources.", then the file name.
                // For example, "cloud.bmp" in assembly X becomes "X.resources.cloud.bmp".
                stream = assembly.GetManifestResourceStream(assemblyname + ".resources." + fileName);
            }
            catch
            {  //do nothing and pass to the next part
                return null;
            }

            return stream;
        }

        /// <summary>
        /// It is an static helper method to get the image index according to the object type
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static int GetImageIndex(object obj)
        {
            int imgIndex = 0;

            if (obj is ICySelectableObject)
            {
                SelectableObjectType objectType = ((ICySelectableObject)obj).ObjectType();
                // The enum value of the object type is used directly as the position in the image
                // list, so the enum order and the bitmap order must match.
                imgIndex = (int)objectType;
                return imgIndex;
            }
            // Objects that are not selectable get image 0, the first bitmap.
            return 0;
        }
    }
}
