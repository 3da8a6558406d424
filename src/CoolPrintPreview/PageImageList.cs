/*
 * A List of Image objects given its own type, adding no members.
 */
using System.Collections.Generic;
using System.Drawing;

namespace CoolPrintPreview
{
    internal class PageImageList : List<Image>
    {
    }
}
