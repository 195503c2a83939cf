/*
 * Checks that embedded resources load through their generated accessors as typed values, and that
 * the dialog's resource manager yields an invariant-culture resource set.
 */
using System.Globalization;
using Genel.Forms;
using Xunit;

namespace Genel.Tests;

public class ResourcesTests
{
    [Fact]
    public void EmbeddedResourcesComeBackAsTheirTypes()
    {
        Assert.Equal(32, Resources.ICO_Symbol_Stop_ico_32x32.Width);
        Assert.Equal(24, Resources.ICO_Symbol_Exclamation_ico_24x24.Height);
        Assert.Empty(Resources.PixFontArial12);
        Assert.Equal("", Resources.romans);
        Assert.NotNull(DialogBox.ResourceManager.GetResourceSet(CultureInfo.InvariantCulture, true, false));
    }
}
