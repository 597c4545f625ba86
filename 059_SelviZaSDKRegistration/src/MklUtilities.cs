using System;
using System.Runtime.InteropServices;
using System.Security;
using SelviZa.LinearAlgebra;
using SelviZa.Exceptions;

namespace SelviZa.SDK.Registration
{
    /// <summary>
    /// This class wraps the native dsyevx. The matrix buffer is passed in column-major layout with
    /// lda = n.
    /// </summary>
    public class MklUtilities
	{
		/// <summary>
		/// Find eigenvalues and optionally eigenvectors of a symmetric matrix. 
		/// Eigenvalues are returned ordered by ascending value.
		/// Only eigenvalues with index  lowestEigenvalue <= [i] <= highestEigenvalue are returned.
		/// </summary>
		/// <param name="matrix"></param>
		/// <param name="eigenValues"></param>
		/// <param name="eigenVectors"></param>
		/// <param name="findEigenVectors"></param>
		/// <param name="lowestEigenValue"></param>
		/// <param name="highesEigenValue"></param>
		/// <returns></returns>
		public static bool FindEigenValuesAndVectors(Matrix matrix, ref Vector eigenValues, ref Matrix eigenVectors,
													bool findEigenVectors, int lowestEigenValue, int highesEigenValue)
		{
			int nRow = matrix.RowCount;
			int nCol = matrix.ColumnCount;
			// The caller passes 0-based index bounds into the ascending eigenvalue list. An empty
			// or non-square matrix, or bounds out of order, return false without calling the
			// library.
			if ((nRow != nCol) || (lowestEigenValue < 0) || (lowestEigenValue > highesEigenValue) || (highesEigenValue >= nRow))
			{
				return false;
			}
			// LAPACK expects 1-based il and iu. For example, 0..2 becomes 1..3.
			highesEigenValue ++;
			lowestEigenValue ++;

			// For 1..3 this is 3 eigenvalues. dsyevx also returns the count it found in m (here
			// il), and that count is not checked.
			int nReq = highesEigenValue - lowestEigenValue + 1;
			char eigenVectorsRequired = (findEigenVectors) ? 'V' : 'N';
			// When every eigenvalue is requested, range 'A' is used; then il and iu are ignored by
			// the routine.
			char rangeType = ((lowestEigenValue == 1)	&&	(highesEigenValue == nRow)) ? 'A' : 'I';
			char uplo_u = 'U';	
			// vl serves as both vl and vu. These bounds are read only for range 'V', which is
			// never chosen here.
			double vl = 0.0;
			int il = 0;
			// A tolerance of 0 makes the routine use its own default of EPS times the norm of the
			// tridiagonal matrix.
			double tol = 0.0;


			eigenValues = new Vector(nReq);
			// The eigenvector buffer is nRow by nReq, and ldz = nRow must be at least nRow when
			// vectors are requested.
			eigenVectors = (findEigenVectors) ? new Matrix(nRow, nReq) : new Matrix(1,1);
			double[] p_eigenValues = eigenValues.ToArray();
			double[] p_eigenVectors = eigenVectors.Array();
			// 140*n is well above the 8*n minimum, which leaves room for blocked work.
			int n_doubleWork = 140 * nRow;
			double[] doubleWork = new double[n_doubleWork];
			int[] n_intWork = new int[5 * nRow];
			int[] intWork = new int[nRow];
			int err = 0;

            //call LAPACK subroutine DSYEVX
            Mkl.dsyevx(ref eigenVectorsRequired, ref rangeType, ref uplo_u,
						ref nRow,matrix.Array(), ref nRow, ref vl, ref vl, ref lowestEigenValue, ref highesEigenValue,
						ref tol,ref il, p_eigenValues, p_eigenVectors, ref nRow, doubleWork, ref n_doubleWork,
						n_intWork, intWork, ref err
						);
			// Any nonzero info, whether a bad argument (<0) or vectors failing to converge (>0),
			// returns false. eigenValues and eigenVectors have already been replaced with new
			// objects by then.
			if (err != 0)
			{
				return false;
			}
			eigenValues.Assign(new Vector(p_eigenValues));

			//-- we take our time to ensure proper eigen vectors data setup on exit
			if (findEigenVectors)
			{
				// The routine writes column i of Z at offsets i*nRow..i*nRow+nRow-1.
				for (int j = 0; j < nRow; j++)
				{
					for (int i = 0; i < nReq; i++)
					{
						eigenVectors[j, i] = p_eigenVectors[nRow * i + j];
					}
				}
			}
			return true;
		}
	}





	[SuppressUnmanagedCodeSecurity()]
    public class Mkl
    {
        const string DllName = "liblapack.so.3";

        /// <summary>
        /// Find eigenvalues and optionally, the corresponding eigenvectors.
        /// </summary>
        /// <param name="jobz"> Whether eigenvectors are required or not.
        /// 'N' or 'V' (char)
        /// = 'N':  Compute eigenvalues only;
        /// = 'V':  Compute eigenvalues and eigenvectors.
        /// </param>
        /// <param name="range">
        /// = 'A': all eigenvalues will be found.
        /// = 'V': all eigenvalues in the half-open interval (VL,VU]
        /// 	will be found.
        /// = 'I': the IL-th through IU-th eigenvalues will be found.
        /// </param>
        /// <param name="uplo"> 
        /// = 'U':  Upper triangle of A is stored;
        /// = 'L':  Lower triangle of A is stored.
        /// </param>
        /// <param name="n">The order of the matrix A.</param>
        /// <param name="a">
        /// On entry, the symmetric matrix A.  If UPLO = 'U', the
        /// leading N-by-N upper triangular part of A contains the
        /// upper triangular part of the matrix A.  If UPLO = 'L',
        /// the leading N-by-N lower triangular part of A contains
        /// the lower triangular part of the matrix A.          
        /// On exit, the lower triangle (if UPLO='L') or the upper
        /// triangle (if UPLO='U') of A, including the diagonal, is
        /// destroyed.
        /// </param>
        /// <param name="lda">The leading dimension of the array A.  </param>
        /// <param name="vl">
        /// If RANGE='V', the lower bound of the interval to
        /// be searched for eigenvalues.  VL < VU.
        ///	Not referenced if RANGE = 'A' or 'I'
        /// </param>
        /// <param name="vu">
        /// If RANGE='V', the upper bound of the interval to
        /// be searched for eigenvalues.  VL < VU.
        ///	Not referenced if RANGE = 'A' or 'I'.
        /// </param>
        /// <param name="il">
        /// If RANGE='I', the index of the
        /// smallest eigenvalue to be returned.
        /// 1 <= IL <= IU <= N, if N > 0; IL = 1 and IU = 0 if N = 0. Not referenced if RANGE = 'A' or 'V'.
        /// </param>
        /// <param name="iu">
        /// If RANGE='I', the index of the
        /// largest eigenvalue to be returned.
        /// 1 <= IL <= IU <= N, if N > 0; IL = 1 and IU = 0 if N = 0. Not referenced if RANGE = 'A' or 'V'.
        /// </param>
        /// <param name="abstol">
        /// The absolute error tolerance for the eigenvalues.
        /// An approximate eigenvalue is accepted as converged
        /// when it is determined to lie in an interval [a,b]
        /// of width less than or equal to
        /// ABSTOL + EPS *   max( |a|,|b| ) ,
        /// where EPS is the machine precision.  If ABSTOL is
        /// less than or equal to zero, then  EPS*|T| will be
        /// used in its place, where |T| is the 1-norm of the
        /// tridiagonal matrix obtained by reducing A to
        /// tridiagonal form.
        /// </param>
        /// <param name="m">
        /// On exit, the total number of eigenvalues found.
        /// </param>
        /// <param name="w">
        /// On normal exit, the first M elements contain the selected
        /// eigenvalues in ascending order.
        /// </param>
        /// <param name="z">
        /// If JOBZ = 'V', then on exit the first M columns of Z
        /// contain the orthonormal eigenvectors of the matrix A
        /// corresponding to the selected eigenvalues, with the i-th
        /// column of Z holding the eigenvector associated with W(i).
        /// If an eigenvector fails to converge or has error out of 
        /// bounds, then it is set to zero.
        /// 
        /// If JOBZ = 'N', then Z is not referenced.
        /// </param>
        /// <param name="ldz">
        ///  The leading dimension of the array Z.  LDZ >= 1, and if
        ///  JOBZ = 'V', LDZ >= max(1,N).
        /// </param>
        /// <param name="work"> On exit, if INFO = 0, WORK(1) returns the optimal LWORK.  </param>
        /// <param name="lwork">
        /// The length of the array WORK.  LWORK >= max(1,8*N).
        /// For optimal efficiency, LWORK >= (NB+3)*N,
        /// where NB is the max of the blocksize for DSYTRD and DORMTR
        /// returned by ILAENV.
        ///    
        ///  If LWORK = -1, then a workspace query is assumed; the routine
        ///  only calculates the optimal size of the WORK array, returns
        ///  this value as the first entry of the WORK array, and no error
        ///  message related to LWORK is issued by XERBLA.
        /// </param>
        /// <param name="iwork"></param>
        /// <param name="ifail">
        /// If JOBZ = 'V', then if INFO = 0, the first M elements of
        /// IFAIL are zero.  If INFO > 0, then IFAIL contains the
        /// indices of the eigenvectors that failed to converge.
        /// If JOBZ = 'N', then IFAIL is not referenced.
        /// </param>
        /// <param name="info">0 on success, otherwise an error code.</param>
		[DllImport(DllName, EntryPoint = "dsyevx_", CallingConvention = CallingConvention.Cdecl, ExactSpelling = true)]
		public static extern void dsyevx ( ref char jobz, ref char range, ref char uplo,      
											ref int n, [In(), Out()] double[] a, ref int lda, 
											ref double vl, ref double vu, ref int il, ref int iu, ref double abstol, 
											ref int m, [Out()] double[] w, [Out()] double[] z, ref int ldz, 
											[In(), Out()] double[] work, ref int lwork, [In()]    int[] iwork, 
											[Out()]    int[] ifail, ref int info
		                                 );

	}
}
