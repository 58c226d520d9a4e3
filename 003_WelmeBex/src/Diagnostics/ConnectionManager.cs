/*
 * Sets up a diagnostic connection and runs command scripts against it. The constructor creates
 * each session helper, passing the half-built manager to each one, and then applies default
 * settings. A script is loaded as a text document, and CommandContext walks it line by line. Each
 * trimmed line is sorted into a comment, stop, delay, header or request and handed to a
 * CommandRunner. Completion always raises an event. It also publishes a disconnected state and
 * resets, but only when the end was neither requested nor handled and no shutdown is under way.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;

namespace Diagnostics
{
	public partial class ConnectionManager : Contracts.IConnection
	{
		private readonly Tokens.AdapterOptions adapterOptions;

		private PackageInfo packageInfo;

		private ParameterId parameterId = new ParameterId(16);

		private Contracts.LinkStatus linkStatus;

		private int attemptCount;

		/// <summary>
		/// Static, so the limit of three is shared by every instance.
		/// </summary>
		private static readonly int maxAttempts = 3;

		private int pendingCount;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private ConnectionProfile profile;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly VehicleScanSession scanSession;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly MotionGuardedFeature motionGuard;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly NetworkModeController networkMode;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly ReadingSource readingSource;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly MessageBatcher messageBatcher;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly LookupCache lookupCache;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly JobQueue jobQueue;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly SessionState sessionState;

		private readonly UniqueNameSet uniqueNames = new UniqueNameSet();

		private Adapter.SessionBase session;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly ConnectionHost host;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool isStarted;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private EventHandler sessionResetHandler;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private EventHandler<TextEventArgs> textReceivedHandler;

		private readonly ServiceHost serviceHost = new ServiceHost();

		private CodeLookup codeLookup;

		private EventRelay eventRelay;

		private ReconnectHandler reconnectHandler;

		private DisconnectHandler disconnectHandler;

		private HeartbeatHandler heartbeatHandler;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool isDisposed;

		public ConnectionManager(ConnectionHost host, LogLevel.AdapterHandle handle) : this(host, handle, CreateStateHandler)
		{
		}

		/// <summary>
		/// Derived types can supply their own scan session through the factory. The public
		/// constructor passes CreateStateHandler as the factory.
		/// </summary>
		protected ConnectionManager(ConnectionHost host, LogLevel.AdapterHandle handle, Func<ConnectionManager, VehicleScanSession> sessionFactory)
		{
			// Both arguments are checked before any helper exists, so a null throws before any
			// helper is built.
			this.host = host ?? throw new ArgumentNullException(App.Core.ResourceLookup.HostArgumentName());
			this.adapterOptions = new Tokens.AdapterOptions(handle ?? throw new ArgumentNullException(App.Core.ResourceLookup.HandleArgumentName()));
			// The factory runs before the other helpers are assigned, so it must not rely on them.
			this.scanSession = sessionFactory(this);
			this.motionGuard = new MotionGuardedFeature(this);
			this.networkMode = new NetworkModeController(this);
			this.readingSource = new ReadingSource(this);
			this.messageBatcher = new MessageBatcher(this);
			this.lookupCache = new LookupCache(this);
			this.jobQueue = new JobQueue(this);
			this.sessionState = new SessionState(this);
			// Defaults are applied only after every helper exists: a Wifi connection type, the
			// default provider, and auto-detect turned off.
			this.SetConnectionType(Model.ConnectionType.Wifi);
			this.Settings.Provider = Model.Provider.Default;
			this.Settings.AutoDetect = false;
		}

		private async Task CompleteAsync(bool requested, bool handled)
		{
			this.Notifier.RaiseCompleted(new CompletedEventArgs(requested, handled, this.Notifier.IsShuttingDown));
			// Publishing is awaited before StateChanged is raised. The reset comes last, so the
			// current session identifier is read before it is cleared.
			if (!handled && !requested && !this.Notifier.IsShuttingDown)
			{
				StateEventArgs args = new StateEventArgs(false, this.CurrentSession.Identifier);
				await this.Notifier.PublishStateAsync(args);
				this.Notifier.RaiseStateChanged(args);
				this.ResetState();
			}
		}

		private async Task RunScriptFileAsync(string path, CommandRunner commands)
		{
			TextDocument document = await TextDocument.LoadAsync(path).ConfigureAwait(false);
			await this.RunScriptAsync(document, commands).ConfigureAwait(false);
		}

		/// <summary>
		/// Exceptions from an async void handler would escape to the synchronization context, so
		/// they are logged here instead.
		/// </summary>
		private async void OnCompleted(object sender, CompletedEventArgs e)
		{
			try
			{
				await this.HandleCompletedAsync(e.Requested, e.Handled);
			}
			catch (Exception exception)
			{
				this.adapterOptions.LogError(exception);
			}
		}

		private class BackoffOptions
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private readonly int attempts;

			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			private readonly int delay;

			/// <summary>
			/// When the caller omits delay, it is 200.
			/// </summary>
			internal BackoffOptions(int attempts, int delay = 200)
			{
				this.attempts = attempts;
				this.delay = delay;
			}
		}

		/// <summary>
		/// Callers must set client, commands and owner before RunAsync is called.
		/// </summary>
		private sealed class CommandContext
		{
			public TextDocument client;

			public CommandRunner commands;

			public ConnectionManager owner;

			internal async Task RunAsync()
			{
				this.client.BeginRead();
				// EndRead in finally pairs with BeginRead, so it runs on stop, cancellation or
				// exception.
				try
				{
					// The header carries over between lines. It stays null until a header line
					// appears, and after that every later request uses it.
					string header = null;
					string line;
					while ((line = this.client.ReadLine()) != null)
					{
						// Checked once per line, so a cancellation takes effect before the next
						// line is sent.
						this.client.Cancellation.ThrowIfCancellationRequested();
						line = line.Trim();
						if (ConnectionManager.IsComment(line))
						{
							await this.commands.ExecuteAsync(CommandKind.Comment, line, null, null).ConfigureAwait(false);
						}
						else if (line.Equals(App.Core.ResourceLookup.StopCommand(), StringComparison.OrdinalIgnoreCase))
						{
							await this.commands.ExecuteAsync(CommandKind.Control, line, null, null).ConfigureAwait(false);
							// The remaining lines are never read.
							break;
						}
						else if (line.StartsWith(App.Core.ResourceLookup.DelayPrefix(), StringComparison.OrdinalIgnoreCase))
						{
							int delay = 0;
							// Only the text after the fifth character is parsed. For example, 250
							// there tells the runner and then waits 250 milliseconds. Requiring
							// delay >= 0 rejects -1, which Task.Delay would treat as an infinite
							// wait.
							bool valid = line.Length > 5 && int.TryParse(line.Substring(5), out delay) && delay >= 0;
							if (!valid)
							{
								throw new Exception(App.Core.ResourceLookup.InvalidDelayStart() + line + App.Core.ResourceLookup.InvalidDelayEnd());
							}
							await this.commands.ExecuteAsync(CommandKind.Control, line, null, null).ConfigureAwait(false);
							await Task.Delay(delay, this.client.Cancellation).ConfigureAwait(false);
						}
						else if (line.StartsWith(App.Core.ResourceLookup.HeaderPrefix(), StringComparison.OrdinalIgnoreCase))
						{
							// The header is the trimmed text after the fourth character, with the
							// marker added if it is missing. A blank remainder is stored without
							// the marker.
							header = line.Substring(4).Trim();
							if (!string.IsNullOrWhiteSpace(header) && !header.StartsWith(App.Core.ResourceLookup.HeaderMarker()))
							{
								header = App.Core.ResourceLookup.HeaderMarker() + header;
							}
							await this.commands.ExecuteAsync(CommandKind.Header, line, null, null).ConfigureAwait(false);
						}
						else
						{
							string request = this.owner.BuildRequest(line, header);
							// Adapter-prefixed lines and plain requests both get a request built
							// with the current header; only the kind passed to the runner differs.
							CommandKind kind = (line.StartsWith(App.Core.ResourceLookup.AdapterPrefix(), StringComparison.OrdinalIgnoreCase) || line.StartsWith(App.Core.ResourceLookup.AlternateAdapterPrefix(), StringComparison.OrdinalIgnoreCase)) ? CommandKind.AdapterCommand : CommandKind.Request;
							await this.commands.ExecuteAsync(kind, line, request, header).ConfigureAwait(false);
						}
					}
				}
				finally
				{
					this.client.EndRead();
				}
			}
		}

		/// <summary>
		/// Evaluate reruns Factory on every call and overwrites Value, so Factory must be set
		/// first.
		/// </summary>
		private sealed class LazyHolder<T>
		{
			internal void Evaluate()
			{
				this.Value = this.Factory();
			}

			public T Value;

			public Func<T> Factory;
		}
	}
}
