// Stand-in for org.apache.log4j Logger, Level and Priority: plain logging to standard error.
// As log4j with no configuration file prints nothing, only events at or above the threshold are
// written; the threshold is the environment variable LOG4J_LEVEL (DEBUG, INFO, WARN, ERROR,
// FATAL, OFF; default WARN).
namespace org.apache.log4j
{
	public class Priority : java.lang.Object
	{
		internal const int OFF_INT = int.MaxValue;

		internal const int FATAL_INT = 50000;

		internal const int ERROR_INT = 40000;

		internal const int WARN_INT = 30000;

		internal const int INFO_INT = 20000;

		internal const int DEBUG_INT = 10000;

		internal static readonly Priority FATAL = new Level(FATAL_INT, "FATAL");

		public static readonly Priority ERROR = new Level(ERROR_INT, "ERROR");

		internal static readonly Priority WARN = new Level(WARN_INT, "WARN");

		public static readonly Priority INFO = new Level(INFO_INT, "INFO");

		internal static readonly Priority DEBUG = new Level(DEBUG_INT, "DEBUG");

		internal readonly int level;

		internal readonly string levelStr;

		protected Priority(int level, string levelStr)
		{
			this.level = level;
			this.levelStr = levelStr;
		}

		internal bool isGreaterOrEqual(Priority r)
		{
			return level >= r.level;
		}

		public override string toString()
		{
			return levelStr;
		}
	}

	public class Level : Priority
	{
		internal static readonly new Level FATAL = (Level)Priority.FATAL;

		public static readonly new Level ERROR = (Level)Priority.ERROR;

		internal static readonly new Level WARN = (Level)Priority.WARN;

		public static readonly new Level INFO = (Level)Priority.INFO;

		internal static readonly new Level DEBUG = (Level)Priority.DEBUG;

		internal static readonly Level OFF = new Level(OFF_INT, "OFF");

		protected internal Level(int level, string levelStr) : base(level, levelStr)
		{
		}

		internal static Level toLevel(string name, Level defaultLevel)
		{
			if (name == null)
			{
				return defaultLevel;
			}
			// Any name other than FATAL, ERROR, WARN, INFO, DEBUG and OFF, such as ALL or TRACE,
			// gives the default here. Log4j's toLevel also knows ALL and TRACE.
			switch (name.Trim().ToUpperInvariant())
			{
				case "FATAL": return FATAL;
				case "ERROR": return ERROR;
				case "WARN": return WARN;
				case "INFO": return INFO;
				case "DEBUG": return DEBUG;
				case "OFF": return OFF;
				default: return defaultLevel;
			}
		}
	}

	public class Logger : java.lang.Object
	{
		private static readonly System.Collections.Generic.Dictionary<string, Logger> loggers = new System.Collections.Generic.Dictionary<string, Logger>();

		private static readonly Level threshold = Level.toLevel(System.Environment.GetEnvironmentVariable("LOG4J_LEVEL"), Level.WARN);

		private static readonly object writeLock = new object();

		private readonly string name;

		private Logger(string name)
		{
			this.name = name;
		}

		public static Logger getLogger(string name)
		{
			lock (loggers)
			{
				Logger logger;
				if (!loggers.TryGetValue(name, out logger))
				{
					logger = new Logger(name);
					loggers[name] = logger;
				}
				return logger;
			}
		}

		public static Logger getLogger(java.lang.Class clazz)
		{
			return getLogger(clazz.getName());
		}

		/// <summary>
		/// One process-wide threshold decides for every logger. Log4j instead uses the effective
		/// level that each logger inherits through the logger hierarchy.
		/// </summary>
		private bool isEnabledFor(Priority level)
		{
			return level.isGreaterOrEqual(threshold);
		}

		public void log(Priority priority, object message)
		{
			log(priority, message, null);
		}

		public void log(Priority priority, object message, System.Exception t)
		{
			if (!isEnabledFor(priority))
			{
				return;
			}
			System.Text.StringBuilder line = new System.Text.StringBuilder();
			line.Append(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss,fff", System.Globalization.CultureInfo.InvariantCulture))
				.Append(" [").Append(System.Threading.Thread.CurrentThread.ManagedThreadId).Append("] ")
				.Append(priority.toString()).Append(' ').Append(name).Append(" - ").Append(java.lang.String.valueOf(message));
			lock (writeLock)
			{
				System.Console.Error.WriteLine(line.ToString());
				if (t != null)
				{
					java.lang.Throwable.instancehelper_printStackTrace(t);
				}
			}
		}

		public void info(object message)
		{
			log(Level.INFO, message, null);
		}

		public void error(object message, System.Exception t)
		{
			log(Level.ERROR, message, t);
		}
	}
}
