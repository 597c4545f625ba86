using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using SelviZa.ApiFramework.Core;
using SelviZa.Cyclone.Channels;
using SelviZa.CycloneServerExtensions;
using SelviZa.ObjectDatabase.Remote;
using SelviZa.Exceptions;
using SelviZa.ApiFramework.Services;
using SelviZa.ApiFramework.DataManagement;
using SelviZa.ApiFramework.Servers;
using System.Collections;

namespace CsUtility
{
	/// <summary>
	/// The ConnectionManager class routes file access to the appropriate server
	/// for PCE processing on a dataset.  Individual connections, or multiple 
	/// dataset access on a given server, are handled as aliases.  If you
	/// pass a file path to an API function rather the identifier returned by this
	/// class, it defaults to accessing a file on your local machine.  
	/// </summary>
	public class ConnectionManager
	{
		#region Global Manager
        
		private static ConnectionManager _GlobalMgr = null;  
		/// <summary>
		/// Once set by ShutdownGlobalManager, this stays true for the rest of the process, so the
		/// global manager can never be recreated.
		/// </summary>
		private static bool _Disposed = false;

		/// <summary>
		/// Returns the one static instance of ConnectionManager.
		/// </summary>
		public static ConnectionManager GlobalManager
		{
			get
			{
				// Lazy creation is not guarded by a lock, so two threads reaching this together
				// can each build a manager.
				if ( _GlobalMgr == null )
				{
					// A null manager after shutdown is a terminal state, not a reason to build a
					// new one.
					if ( _Disposed )
						throw new IllegalStateException(
							"Global connection manager already shut down for process");
					
					_GlobalMgr = new ConnectionManager();
				}
				return _GlobalMgr;
			}
		}
        
		/// <summary>
		/// Shuts down the connection manager. This disconnects all connections.
		/// </summary>
		public static void ShutdownGlobalManager()
		{
			if ( _GlobalMgr != null )
			{
				_GlobalMgr.Disconnect();
				_GlobalMgr = null;
				
				// Set only when a manager existed; calling shutdown before any use leaves the
				// global manager still obtainable.
				_Disposed = true;
			}			
		}
        
		#endregion

		#region Private Members

		private readonly ServiceLogin _Login;
		private readonly int _DefaultPort;

		/// <summary>
		/// Connection ids start at 1 and only grow; an id is never reused, even after
		/// DisconnectMachine.
		/// </summary>
		private int _NextId = 1;
		
		// This maps machine names to connections and ids to connections
		private readonly IDictionary<string, ServerConnection> _ConnectionMap =
			new Dictionary<string, ServerConnection>();
        
		private readonly IDictionary<int, ServerConnection> _ConnectionMapById =
			new Dictionary<int, ServerConnection>();
        
		#endregion
        
		#region Constructor

		/// <summary>
		/// Construct an object of type ConnectionManager
		/// </summary>
		private ConnectionManager()
		{
			// <cyclone SecureChannels="false" DefaultPort="6015"/>
			// Get our connections from an XML file
			var secure = false;
			var conf = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
			var element = conf.GetSection("cyclone") as ConnectionManagerConfigurationElement;
			if(element != null)
			{
				secure = element.Secure;				
			}
			// 6015 applies when the "cyclone" section is missing or is not a
			// ConnectionManagerConfigurationElement; VerifyConnectionManager assumes the same
			// default on both sides.
			_DefaultPort = 6015;
			if (element != null)
			{
				_DefaultPort = element.DefaultPort;
			}

			_Login = new ServiceLogin(secure);
		}
        
		private static string ConnectionUrlForMachineName(string machineName, int portNumber)
		{
			return "tcp://"  + machineName + ":" + portNumber + "/manager";
		}

		private static string AttachUrlForMachineName(string machineName, int portNumber)
		{
			return "tcp://" + machineName + ":" + portNumber + "/login";
		}
        
		#endregion
        
		#region Connection Methods
        
		/// <summary>
		/// Connects to a machine running Cyclone and returns a handle that
		/// is used to manage aliases against our connection.  You may connect
		/// to the same machine multiple times; but you will achieve better
		/// performance by caching the connection Id given to you by this call
		/// and referencing it again. 	
		///
		/// The connection is cached by machine name.
		/// </summary>
		/// <param name="machineName">The machine name</param>
		/// <returns>The ID of the connection</returns>
		public int GetConnectionToMachine(string machineName)
		{
			return GetConnectionToMachine(machineName, _DefaultPort);
		}

		/// <summary>
		/// Connects to a given machine on the target port.  Note that
		/// this method does not consult the configuration xml file.  You must pass a
		/// valid value.
		/// </summary>
		/// <param name="machineName">The machine name</param>
		/// <param name="portNumber">The connection port number</param>
		/// <returns>The connection ID.</returns>
		public int GetConnectionToMachine(string machineName, int portNumber)
		{
			ServerConnection connection;

			// The cache is keyed by machine name alone, so a later call with a different port
			// returns the connection made on the first port.
			if (_ConnectionMap.TryGetValue(machineName, out connection))
				return connection._Id;
            			
			int id = _NextId++;

			// The constructor resolves DNS and contacts the server; if it throws, neither map is
			// changed, but the id has already been consumed.
			connection = new ServerConnection(_Login, machineName, portNumber, id);
			_ConnectionMap.Add(machineName,connection);
			_ConnectionMapById.Add(id, connection);

			return id;
		}

		/// <summary>
		/// Synthesizes an alias that maps a local file to a remote file.
		/// Note that using alias identifiers as direct file paths in the
		/// client API will cause a file not found error (where files are
		/// not literal paths on your system but instead are aliases.)
		/// 
		/// This function will not fail if multiple callers request aliases to the
		/// same file on the same machine; the same alias will be returned.
		/// </summary>
		/// <param name="connectionId">The id returned by GetConnectionToMachine</param>
		/// <param name="remotePath">The directory on the target machine that you want to alias</param>
		/// <returns>An alias for remotePath that uniquely identifies remotePath on the target machine.</returns>
		public string EstablishAliasFor(int connectionId, string remotePath)
		{
			ServerConnection connection;
			if (_ConnectionMapById.TryGetValue(connectionId, out connection))
				return connection.GetOrSynthesizeAlias(remotePath);

			throw new IllegalStateException(
				"Illegal connection ID in AddAliasFor");
		}
        
		/// <summary>
		/// Return the alias for the given remote directory target. The alias must
		/// have already been synthesized. 
		/// 
		/// Throws an exception if the remote path has not already been aliased.
		/// </summary>
		/// <param name="connectionId">The id returned by GetConnectionToMachine</param>
		/// <param name="remotePath">The directory on the target machine that you want to alias</param>
		/// <returns>An alias for remotePath</returns>
		public string GetAliasFor(int connectionId, string remotePath)
		{
			ServerConnection connection;
			if (_ConnectionMapById.TryGetValue(connectionId, out connection))
				return connection.GetAliasFor(remotePath);

			throw new IllegalStateException(
				"Illegal connection ID in GetAliasFor");
		}
        
		/// <summary>
		/// Dispose an alias explicitly. You must do so not long after you are done
		/// accessing the files for making any remote calls. This call will have no effect
		/// if the alias has already been disposed.
		/// </summary>
		/// <param name="connectionId">The id returned by GetConnectionToMachine</param>
		/// <param name="remotePath">The path on the target machine to dispose (i.e. the remotePath
		/// passed to EstablishAliasFor</param>
		public void DisposeAlias(int connectionId, string remotePath)
		{
			ServerConnection connection;
			if (_ConnectionMapById.TryGetValue(connectionId, out connection))
			{
				// The path is passed to ServerConnection.DisposeAlias, which looks it up as an
				// alias or a remote path and throws if it is neither.
				connection.DisposeAlias(remotePath);
			}
			else
			{
				throw new IllegalStateException(
					"Illegal connection ID in DisposeAlias");
			}
		}
        
		/// <summary>
		/// Disconnect a machine completely. This disposes all aliases for this.
		/// </summary>
		/// <param name="connectionId">The id returned by GetConnectionToMachine</param>
		public void DisconnectMachine(int connectionId)
		{            
			ServerConnection connection;
			// An unknown id is silently ignored here, unlike the alias methods, which throw. The
			// connection is removed from both maps once it has been disconnected.
			if (_ConnectionMapById.TryGetValue(connectionId, out connection))
			{
				connection.Disconnect();
				_ConnectionMapById.Remove(connectionId);
				foreach (var pair in _ConnectionMap)
				{
					if (pair.Value == connection)
					{
						_ConnectionMap.Remove(pair.Key);
						break;
					}
				}
			}
		}
        
		/// <summary>
		/// Constructs a URL (a string-valued identifier used to denote files in 
		/// PCE client code) from a path to a directory, a file name, and a database id.
		/// 
		/// If the database id corresponds to a particular database on a particular machine, 
		/// you can save a call to the machine to see if it is available.
		/// </summary>
		/// <param name="directory">A directory where the database is located</param>
		/// <param name="fileName">A file name.</param>
		/// <param name="databaseId">A database id returned by <see cref="GetConnectionToMachine(string)"/></param>
		/// <returns>An identifier that can be used as the File argument for a PCE API function.</returns>
		public Identifier UrlFromFileAndDatabase(string directory, string fileName, int databaseId)
		{
			ServerConnection connection;
			if (_ConnectionMapById.TryGetValue(databaseId, out connection))
				return connection.UrlFromFileName(directory, fileName);
            
			throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("databaseId");            
		}
        
		#endregion
        
		#region Private Functions

		// Disconnects every connection, ignoring failures of individual connections
		private void Disconnect()
		{
			// One failing connection must not stop the rest from being disconnected during
			// shutdown.
			foreach (var connection in _ConnectionMapById.Values)
			{
				try
				{
					connection.Disconnect();
				}
				catch
				{
				}
			}
		}
        
		private class ServerConnection
		{
			#region Private Members
            
			/// <summary>
			/// One record is shared by both maps, so either key leads to the matching path or
			/// alias.
			/// </summary>
			private class AliasRecord
			{
				public readonly string _RemotePath;
				public readonly string _Alias;

				public AliasRecord(string alias, string path)
				{
					_Alias = alias;
					_RemotePath = path;
				}
			}    
        
			// This is remote paths mapped to aliases
			private readonly IDictionary<string, AliasRecord> _PathToAliasMap =
				new Dictionary<string, AliasRecord>();

			// This is aliases mapped to remote paths
			private readonly IDictionary<string, AliasRecord> _AliasToPathMap =
				new Dictionary<string, AliasRecord>();

			#endregion
            
			#region Constructor
        
			public ServerConnection(ServiceLogin login, string machineName, int portNumber, int id)
			{
				_Login = login;
				_MachineName = machineName;
				_Id = id;

				// Make sure the machine name doesn't contain the URL!
				IPHostEntry entry = Dns.GetHostEntry(machineName);
				IPAddress ip = null;
				// Only the first IPv4 address is used; the URLs are built from that address, not
				// from the name, so IPv6-only hosts are rejected.
				foreach (var curip in entry.AddressList)
				{
					if (curip.AddressFamily == AddressFamily.InterNetwork)
					{
						ip = curip;
						break;
					}
				}
                
				if (ip == null)
					throw new
						IllegalArgumentException("Cannot connect to machine " + machineName +
                                                 "; cannot resolve IPV4 address");
                
				string machineIdentifier = ip.ToString();

         
                
				_MachineContactUrl = ConnectionUrlForMachineName(machineIdentifier, portNumber);
				_AttachUrl = AttachUrlForMachineName(machineIdentifier, portNumber);
				// Login attach happens before the service lookup; if GuaranteeConnection throws,
				// this attach is not detached here.
				_Login.Attach(_AttachUrl);
				GuaranteeConnection();                               
			}
            
			#endregion
            
			#region Public Methods

			public void Disconnect()
			{
				// Each alias is removed on the server before the local maps are cleared; an
				// exception from Remove leaves both maps and the login attachment intact.
				foreach (var aliasToPath in _AliasToPathMap)
				{
					_Service.Remove(aliasToPath.Value._Alias);
				}

				_AliasToPathMap.Clear();
				_PathToAliasMap.Clear();
				_Login.Detach(_AttachUrl);
			}
			#endregion
   
			#region Internal Methods
        
			internal void GuaranteeConnection()
			{
				// Once both services are cached, repeated calls do no remote work.
				if (_Service != null)
					return;
                
				IRRemotableServiceManager clientRemoteMgr = null;
                
            
                
				try
				{
					// AddClient registers the remote manager with the shared aggregated manager,
					// so a failure below must unregister it in the catch.
					clientRemoteMgr = AddClient(_MachineContactUrl);
					_Service = GetRemoteService(clientRemoteMgr);
					_BlobServices = GetBlobServices(clientRemoteMgr);
				}
				catch (Exception)
				{
					// Make sure to remove ourselves
					if (clientRemoteMgr != null)
						RemoveClient(clientRemoteMgr);

					// Make sure all services are cleared
					_Service = null;
					// Both fields are reset together, so a later call retries from scratch instead
					// of seeing a half-built connection.
					_BlobServices = null;
					throw;
				}
			}
            
			public string GetOrSynthesizeAlias(string remotePath)
			{
				// The same path always returns the same alias, so repeated requests never make a
				// second server call.
				if (_PathToAliasMap.ContainsKey(remotePath))
					return _PathToAliasMap[remotePath]._Alias;

				Identifier alias = _Service.SynthesizeAlias(remotePath);

				InnerAddAlias(alias.Id, remotePath);
				return alias.Id;
			}

			private void InnerAddAlias(string alias, string path)
			{
				AliasRecord rec = new AliasRecord(alias, path);
				// Both maps are updated together; a duplicate alias for a different path would
				// throw after the first map was already changed.
				_PathToAliasMap.Add(path, rec);
				_AliasToPathMap.Add(alias, rec);
			}
            
			public string GetAliasFor(string remotePath)
			{
				AliasRecord rec;
				if (_PathToAliasMap.TryGetValue(remotePath, out rec))
					return rec._Alias;

				throw new
					IllegalArgumentException("Remote path " + remotePath + " has no alias on " +
                                             _MachineName);
			}
            
			public void DisposeAlias(string alias)
			{
				AliasRecord rec;
				if (_AliasToPathMap.TryGetValue(alias, out rec) || _PathToAliasMap.TryGetValue(alias, out rec))
				{
					_Service.Remove(rec._Alias);
					_PathToAliasMap.Remove(rec._RemotePath);
					_AliasToPathMap.Remove(rec._Alias);
				}
				else
				{
					throw new
						IllegalArgumentException(
							"Alias " + alias + " not defined for " + _MachineName);
				}				
			}
            
			// Given a directory and a file, synthesize a URL we can use to access the given file on this server
			// The directory and corresponding file must already be aliased.
			internal Identifier UrlFromFileName(string directory, string fileName)
			{
				// This may create an alias as a side effect, which then needs disposing like any
				// other.
				string alias = GetOrSynthesizeAlias(directory);
				string pattern = null;

				// We need to figure out which database service to use to save this file. We really should be able to check
				// the extension (see bug 7008), but I'm running low on total ability to fix things right now so I am
				// leaving this in the decidedly unintellectual state it is presently in.
				foreach (var blobService in _BlobServices)
				{
					pattern = FindPatternForAlias(alias, (NVDataManagementServiceDescription)blobService.RemotableServiceDescription);
					if(pattern != null)
						break;
				}

				return ReplacePatternFilename(pattern, alias, fileName);
			}

			// Note that files.xml will only be matched by a .xml extension; you will get points*.pts in the case that this happens. This
			// works on the general principle that only one of these files exists in any given model or database; so what we are really
			// trying to get the URL for is something that can be reference to the dataready.pts, but is robust enough to handle the 
			// case that there is a .files.xml out there (which you could get by passing in dataready.pts instead of files.xml
			private Identifier ReplacePatternFilename(string pattern, string alias, string fileName)
			{
				string curFile = alias + "/*.*";
				string newFile = alias + "/" + fileName;
				return (pattern.Replace(curFile, newFile));
			}
            
			// Given a service description, find the first file with a given alias; return the pattern for the file
			// we know that the convention to find a pattern on a given path is  "alias/*.*"
			private static string FindPatternForAlias(string alias, NVDataManagementServiceDescription description)
			{
				string curPattern = alias + "/*.*";

				foreach (NVPersistentFormatType datatype in description.WritableFormats)
				{
					foreach (NVPersistentFormatVersion version in datatype.SupportedVersions)
					{
						foreach (Identifier pattern in version.LocationTemplates)
						{
							if (pattern.Id.Contains(curPattern))
								return pattern.Id;
						}						
					}					
				}

				return null;
			}
			#endregion
            
			#region Private Methods
        
			// The remote service must detach from this path prior to acquisition of the next
			// file
			private IRRemoteUrlPathAliasService GetRemoteService(IRRemotableServiceManager mgr)
			{
				IList<IRRemoteUrlPathAliasService> services = new List<IRRemoteUrlPathAliasService>();
				IRRemotableServiceFactory factory  =
					mgr.GetRemotableServiceFactory(TypeInfoFactory.GetTypeInfo(typeof(IRRemoteUrlPathAliasService)));

				if (factory == null)
				{
					throw new DataManagementException("Could not find service for machine " + _MachineName);
				}
				foreach (NVRemotableServiceDescription description in factory.AvailableRemotableServices)
				{
					services.Add((IRRemoteUrlPathAliasService)factory.GetRemotableServiceById(description.UniqueId));
				}
				// Return the only one in the list

				if (services.Count == 1)
					return services[0];
				if (services.Count == 0)
					throw new DataManagementException("Could not find alias service for machine " + _MachineName);

				throw new DataManagementException("Too many alias services on machine" + _MachineName);
			}
            
			private IList<IRBlobDBService> GetBlobServices(IRRemotableServiceManager mgr)
			{
				IRRemotableServiceFactory factory  =
					mgr.GetRemotableServiceFactory(TypeInfoFactory.GetTypeInfo(typeof(IRBlobDBService)));

				if (factory == null)
				{
					throw new DataManagementException("Could not find service for machine " + _MachineName);
				}
				IList<IRBlobDBService> blobServices = new List<IRBlobDBService>();
				foreach (NVRemotableServiceDescription desc in factory.AvailableRemotableServices)
				{
					blobServices.Add((IRBlobDBService)factory.GetRemotableServiceById(desc.UniqueId));
				}
				
				if(blobServices.Count == 0)
					throw new DataManagementException("Could not find any database services for machine " + _MachineName);
				return blobServices;
			}
            
            
			private static void AddClient(IRRemotableServiceManager remoteMgr)
			{
				// It is all our problem to add the ClientMgr to the dynamic manager that we're
				// using, and if anyone cares, to remove it later when we destruct ourselves
				AggregatedRemotableServiceManager dynamicMgr =
					(AggregatedRemotableServiceManager)ServiceContext.RemotableServiceManager;

				dynamicMgr.Add(remoteMgr);
			}
            
			private static IRRemotableServiceManager AddClient(string url)
			{
				IRRemotableServiceManager remoteMgr = (IRRemotableServiceManager)
				                                      RemotingServices.Connect(typeof(IRRemotableServiceManager), url);

				AddClient(remoteMgr);
				return remoteMgr;
			}

			private static void RemoveClient(IRRemotableServiceManager remoteMgr)
			{
				AggregatedRemotableServiceManager dynamicMgr =
					(AggregatedRemotableServiceManager)ServiceContext.RemotableServiceManager;
				
				dynamicMgr.Remove(remoteMgr);
			}

			#endregion
            
			#region Private Members
                        
			// This is used to cache the service handle on the target machine
			public IRRemoteUrlPathAliasService _Service;

			// This is used to cache the handle to the database services
			public IList<IRBlobDBService> _BlobServices;
            
			// Our connection id
			public readonly int _Id;

			// The machine name of the connection
			private readonly string _MachineName;

			// The URL where the remote host is accessible
			private readonly string _MachineContactUrl;

			private readonly string _AttachUrl;

			private readonly ServiceLogin _Login;
			#endregion
		}

		public static bool VerifyConnectionManager()
		{
			var secure = false;
			try
			{
				// Get our connections from an XML file
				var conf = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
				var element = conf.GetSection("cyclone") as ConnectionManagerConfigurationElement;
				var port = 6015;
				if (element != null)
				{
					secure = element.Secure;
					port = element.DefaultPort;
				}

				// The server settings are read from the service executable's config under "pcebin"
				// beside the client config.
				var path = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(conf.FilePath), @"pcebin\cyclonepceservice.exe");
				var serverConf = ConfigurationManager.OpenExeConfiguration(path);

				var serverElement = serverConf.GetSection("cyclone") as ConnectionManagerConfigurationElement;
				var serverSecure = false;
				var serverPort = 6015;
				if (serverElement != null)
				{
					serverSecure = serverElement.Secure;
					serverPort = serverElement.DefaultPort;
				}
				// Any failure, including a missing server config, reports a mismatch instead of
				// throwing.
				return secure == serverSecure && port == serverPort; 
			}
			catch (Exception)
			{
				// swallow
			}
			return false;
		}
		#endregion
	}
}
