/*
 * Base exception for the Rxp types, adding nothing to Exception but its type.
 */
using System;
public class RxpException : Exception{

	public RxpException()
	{
	}
}
