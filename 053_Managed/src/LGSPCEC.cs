/// <summary>
/// Three empty RxpException subclasses, told apart only by their type, with no message or data.
/// </summary>
public class RxpGeneralException : RxpException{ public RxpGeneralException(){} }
public class RxpDisposedException : RxpException{ public RxpDisposedException(){} }
public class RxpStateException : RxpException{ public RxpStateException(){} }
