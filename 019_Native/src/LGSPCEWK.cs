/// <summary>
/// Plain holder of four public ints, set A to D from the constructor arguments.
/// </summary>
public class LGSPCEWK
{
	public int A;

	public int B;

	public int C;

	public int D;

	public LGSPCEWK(int valueA, int valueB, int valueC, int valueD)
	{
		A = valueA;
		B = valueB;
		C = valueC;
		D = valueD;
	}
}
