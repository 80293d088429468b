using System.Drawing;

namespace WelroNex.Gfx.Threading
{
    /// <summary>
    /// Main Rendering Thread
    /// </summary>
    public class IoRenderThreads
    {
        /// <summary>
        /// Image to use.
        /// </summary>
        public Bitmap bmp;
        /// <summary>
        /// Current rendering ID
        /// </summary>
        public double renderId;
        /// <summary>
        /// What the rendering ID should be when complete
        /// </summary>
        public double renderIdOld;
        /// <summary>
        /// Requested Render ID
        /// </summary>
        public double requestedId;

        /// <summary>
        /// The Main Render(); method
        /// </summary>
        public virtual void render()
        {
            // Derived render() overrides make this check themselves before rendering.
            if (!checkRenderNext()) { return; }
        }
        /// <summary>
        /// Check to see if we are ready to render the next image
        /// </summary>
        /// <returns></returns>
        public bool checkRenderNext()
        {
            // Equal IDs mean the last render ran both doBeforeRender and doAfterRender; a render
            // that threw between them leaves the IDs unequal.
            if (renderIdOld == renderId) { return true; }
            return false;
        }
        /// <summary>
        /// Do Before rendering
        /// </summary>
        public void doBeforeRender()
        {
            // Must pair with doAfterRender, otherwise checkRenderNext stays false.
            renderId++;
        }
        /// <summary>
        /// Do AfterRendering
        /// </summary>
        public void doAfterRender()
        {
            renderIdOld = renderId;
        }
    }
    /// <summary>
    /// A Main Rendering Thread
    /// </summary>
    public class IoRenderMainTrd : IoRenderThreads
    {
        /// <summary>
        /// Image Thats' going awaay
        /// </summary>
        public Bitmap bmp1;
        /// <summary>
        /// Image That's Showing up
        /// </summary>
        public Bitmap bmp2;
        /// <summary>
        /// Slide Out Percentage
        /// </summary>
        public float aniPercent;

        public override void render()
        {
            if (!checkRenderNext()) { return; }
            // Nothing is rendered, and the counter is not advanced, until both images are set.
            if (bmp1 != null && bmp2 != null)
            {
                doBeforeRender();
                // aniPercent sets how far the transition runs from bmp1 to bmp2; bmp is replaced
                // with the result.
                bmp = Gfx.Utils.GaldeRioUtils.getImgTransition(bmp1, bmp2, aniPercent);
                doAfterRender();
            }
        }
    }
    /// <summary>
    /// Glass-face job; its result is not stored in bmp.
    /// </summary>
    public class IoRenderGlassTrd : IoRenderThreads
    {
        /// <summary>
        /// Color
        /// </summary>
        public Color color;
        /// <summary>
        /// Width
        /// </summary>
        public int w;
        /// <summary>
        /// Height
        /// </summary>
        public int h;

        public override void render()
        {
            if (!checkRenderNext()) { return; }
            doBeforeRender();
            // Two pixels are taken off the width before the glass face is built.
            Gfx.Utils.GaldeRioUtils.createGlassFace(color, w - 2, h);
            doAfterRender();
        }
    }
}
