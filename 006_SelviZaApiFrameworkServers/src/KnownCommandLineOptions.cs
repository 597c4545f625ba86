namespace SelviZa.ApiFramework.Servers
{
   /// <summary>
   ///    Commonly known command line options that can be specified when arguing a Alrinor Services service based application.
   /// </summary>
   public static class KnownCommandLineOptions
   {
      /// <summary>
      ///    The command line switch to indicate to the
      ///    <see cref="AlrinorServicesMainline.Mainline">
      ///       Alrinor Services worker base class that
      ///       the .Net environment's working directory is to be changed to the directory specified by the argument to this switch
      ///    </see>
      /// </summary>
      /// <remarks>
      ///    <para>Arguments may be specified with spaces in which case they must be surrounded by quote (") characters.
      ///    Specifying a non existent folder will result on failure to start.
      ///    </para>
      /// </remarks>
      public const string ChangeDirectory = "cd";

      /// <summary>
      ///    The command line switch to indicate to the
      ///    <see cref="AlrinorServicesMainline.Mainline">
      ///       Alrinor Services worker base class that
      ///       the suffixing of any remotable ids for Alrinor Services services is to be suppressed.
      ///    </see>
      /// </summary>
      /// <remarks>
      ///    <para>
      ///       If remotable id suffixing is suppressed then the remotable identity name will the same as the unique identity name of the service.
      ///       This will not allow more than one instance of the same type of Alrinor Services auto-configured service to be hosted.
      ///    </para>
      /// </remarks>
      public const string NoRemotableIdSuffix = "nosuffix";
   }
}
