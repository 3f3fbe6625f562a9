// Stand-in for the DSL Tools runtime (Microsoft.VisualStudio.Modeling SDK), written from this project's callers.
using System.Drawing;
using System.IO;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
    /// <summary>Turns a resource object into an image.</summary>
    public static class ImageHelper
    {
        /// <summary>The image itself, an image read from bytes or a stream, or null.</summary>
        public static Image GetImage(object imageResource)
        {
            Image image = imageResource as Image;
            if (image != null) return image;
            byte[] bytes = imageResource as byte[];
            Stream stream = bytes != null ? new MemoryStream(bytes) : imageResource as Stream;
            return stream == null ? null : Image.FromStream(stream);
        }
    }
}
