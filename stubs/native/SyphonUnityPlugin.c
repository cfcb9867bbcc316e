/* Stand-in for the Syphon plug-in that published frames to other programs: it accepts the calls
 * and keeps the last frame it was given. */
static int published, lastTexture, lastWidth, lastHeight;

void syphonServerPublishTexture(int nativeTexture, int width, int height)
{
    published++;
    lastTexture = nativeTexture;
    lastWidth = width;
    lastHeight = height;
}

void syphonServerDestroyResources(void) {}
