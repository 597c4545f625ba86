/*
 * Creates the buffer type for each block, splatting or plain, chosen once by the constructor flag.
 */
using SelviZa.PointCloudEngine.PointClouds;

namespace SelviZa.Toolkits.Rendering.ReferenceRenderer {

class RenderableBuffersFactory{
  private readonly bool _DoSplatting;

  public RenderableBuffersFactory(bool doSplatting) {
    _DoSplatting = doSplatting;
  }

  public PointRenderableBuffers CreateRenderableBuffers() {
    if (_DoSplatting) {
      return new Splatting.PointRenderableBuffersSplatting();
    }
    return new PointRenderableBuffers();
  }

}
}
