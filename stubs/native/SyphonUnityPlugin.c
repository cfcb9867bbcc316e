/* Stand-in for the Syphon plug-in that published frames to other programs: it accepts the calls
 * and counts the frames it was given. */
static int published;

void syphonServerPublishTexture(int nativeTexture, int width, int height)
{
    if (nativeTexture != 0 && width > 0 && height > 0) published++;
}

int syphonServerPublishedFrames(void) { return published; }

void syphonServerDestroyResources(void) {}
