/*
 * Carries load progress as a fraction; ReloadGraphics sends 0.
 */
using System;

namespace SelviZa.Toolkits.Rendering.ReferenceRenderer {

  public class DataLoadedEventArgs : EventArgs {
    public readonly float FractionDone;
    
    public DataLoadedEventArgs(float fractionDone) {
      FractionDone = fractionDone;
    }
  }
}
