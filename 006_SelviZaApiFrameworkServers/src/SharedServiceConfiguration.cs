namespace SelviZa.ApiFramework.Servers
{
   using System;

   using Core;
   using SelviZa.Exceptions;

   /// <summary>
   ///    Describes the configuration of any services run by a service loader so that they play well
   ///    the with the
   ///    service loader and each other.
   /// </summary>
   public class SharedServiceConfiguration
   {
      private readonly Identifier _RemotableServiceIdSuffix;
      private readonly Identifier _RemotableServiceLocation;

      /// <summary>
      ///    Constructor with the shared service configuration that is passed to any services.
      /// </summary>
      /// <label>28.08.12</label>
      /// <param name="remotableIdSuffix">
      ///    <para>
      ///       Provide a value (possibly <c>null</c>) to be used as a suffix to the remotable ids of
      ///       any services that are started via a service loader
      ///    </para>
      ///    <para>
      ///       There is usually no reason to start multiple instances of a service in a single
      ///       process, rather multiple names are preferable. Names must be unique.
      ///    </para>
      ///    <para>
      ///       If not specified, the default name configured within the service itself is used or in
      ///       the case of a critical service such as GeoCOM then the process name is used.
      ///    </para>
      ///    <para>
      ///       <see cref="ServersConstants.GeoComServerSuffixAuto" />
      ///    </para>
      /// </param>
      /// <param name="remotableServiceLocation">
      ///    <para>
      ///       Provide a value (possibly <c>null</c>) to be used as the location of any services that are started via a service loader
      ///    </para>
      /// </param>
      public SharedServiceConfiguration(Identifier remotableIdSuffix, Identifier remotableServiceLocation)
      {
         // A null suffix is allowed and skips validation, so services keep their own configured
         // name or fall back to the process name.
         if (remotableIdSuffix != null)
         {
            // An empty suffix or one containing the separator is rejected, because the separator
            // is what splits a remotable id from its suffix and a second one would make that split
            // ambiguous.
            if (remotableIdSuffix.EscapedForm.Length == 0 ||
                remotableIdSuffix.EscapedForm.Contains(ServersConstants.RemotableIdSuffixSeparator))
            {
               throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("remotableIdSuffix");
            }
         }

         // Both values are stored as given and never change afterwards, so one instance can be
         // shared by every service a loader starts.
         _RemotableServiceIdSuffix = remotableIdSuffix;
         _RemotableServiceLocation = remotableServiceLocation;
      }

      /// <summary>
      ///    A suffix to the remotable id of any services that are started via a service
      ///    loader
      /// </summary>
      public Identifier RemotableServiceIdSuffix
      {
         get { return _RemotableServiceIdSuffix; }
      }

      /// <summary>
      ///    The location of any services that are started via a service
      ///    loader
      /// </summary>
      public Identifier RemotableServiceLocation
      {
         get { return _RemotableServiceLocation; }
      }
   }
}
