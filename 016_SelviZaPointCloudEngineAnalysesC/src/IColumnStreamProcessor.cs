/*
 * Public contracts for feeding columns by index, as raw bytes or as compressed bytes with a
 * length, and for signalling the end of input.
 */
namespace SelviZa.PointCloudEngine.Analyses.ColumnStream
{
  public interface IColumnStreamProcessor
  {
    void Add(int index, byte[] data);
    void EndAdd();
  }

  public interface IColumnStreamProcessorCompressed
  {
    void Add(int index, int lengthInBytes, byte[] src);
    void EndAdd();
  }
}
