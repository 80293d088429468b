// Namespaces that the Gui sources name in using directives but that hold no types yet. An empty
// declaration gives them a name within this assembly.
namespace WelroNex.Gfx.Geometry { }
namespace WelroNex.Gfx.Esthetics { }
namespace WelroNex.Gfx.Globals { }
namespace WelroNex.Gfx.Philosophy { }
namespace WelroNex.Gfx.Alignment { }
namespace WelroNex.Gfx.Icons { }
namespace WelroNex.Gui.Glass { }
