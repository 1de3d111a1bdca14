/*
 * Supplies PNG bytes for each scan job status. The first call builds an image list with one blank
 * 16x16 32-bit bitmap for each status, keyed by the status's enum name. Each status is encoded
 * once and its bytes are cached. Later calls return the same array. One lock guards both the cache
 * and the lazy creation of the image list.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace Quest.Tuning.Oracle.Common
{
    /// <summary>The status images of scan jobs (blank placeholders: no images ship), as PNG bytes.</summary>
    public static class TJobStatus_Image
    {
        public enum StatusImageIdx
        {
            None,
            NotReady,
            Ready,
            Error,
            Aborted
        }

        private static ImageList FImages;
        private static readonly Dictionary<StatusImageIdx, byte[]> FBytes = new Dictionary<StatusImageIdx, byte[]>();

        public static byte[] GetStatusImageByteArray(StatusImageIdx aIdx)
        {
            // Locking on the cache dictionary makes concurrent first calls build the image list
            // only once and encode each status only once.
            lock (FBytes)
            {
                byte[] vBytes;
                if (FBytes.TryGetValue(aIdx, out vBytes))
                    return vBytes;
                if (FImages == null)
                {
                    FImages = new ImageList();
                    FImages.ColorDepth = ColorDepth.Depth32Bit;
                    FImages.ImageSize = new Size(16, 16);
                    // Every enum value needs an entry here: the lookup by aIdx.ToString() below
                    // finds nothing for a status that was not added.
                    foreach (StatusImageIdx vIdx in new[] { StatusImageIdx.None, StatusImageIdx.NotReady, StatusImageIdx.Ready, StatusImageIdx.Error, StatusImageIdx.Aborted })
                        FImages.Images.Add(vIdx.ToString(), new Bitmap(16, 16, PixelFormat.Format32bppArgb));
                }
                using (MemoryStream vStream = new MemoryStream())
                {
                    FImages.Images[aIdx.ToString()].Save(vStream, ImageFormat.Png);
                    vBytes = vStream.ToArray();
                }
                // Callers share this cached array, so changing its bytes would change the image
                // that later calls return.
                FBytes[aIdx] = vBytes;
                return vBytes;
            }
        }
    }
}
