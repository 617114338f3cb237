/*
 * Wraps Unity's console logging behind a global IsLog switch, adds optional coloring through
 * rich-text color tags, and writes plain text lines to a log file under the persistent data path.
 * A static handler can be attached to Unity's log event. Once registered, it turns the first three
 * exception messages of the process into dump files named by timestamp under a per-version crash
 * folder. Registration and the dump counter are static and shared, so RegisterLogCallback should
 * be called once and paired with UnregisterLogCallback.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using System.Text;
using System.Collections.Generic;

namespace ALRALOR
{
	/// <summary>
	/// c# - better way to get member (parent) function name - Stack Overflow.htm
		/// [stack] 
	/// https://stackoverflow.com/questions/21976475/better-way-to-get-member-parent-function-name
	/// </summary>
	class Debugger
	{
		const string RED = "#FF0000";

		/// <summary>
		/// Gates console and file output here: while false, Log, LogFormat, LogColor, LogError and
		/// LogToFile return without writing anything.
		/// </summary>
		public static bool IsLog { get; set; }
		public static bool IsShowGUI { get; set; }
		/// <summary>
		/// Counts exceptions seen by _HandleLog for the whole process and is never reset, so dump
		/// writing stops for good after the third exception.
		/// </summary>
		static int _nDumpCount = 0;

		//==========================================================================
		public static void LogColor( string color, object message )
		{
			if ( IsLog )
			{
				UnityEngine.Debug.Log( string.Format( "<color={0}>{1}</color>", color, message ) );
			}
		}

		public static void LogError(object message)
		{
			LogColor( RED, message );
		}
		//==========================================================================
		public static void LogFormatColor( string color, string format, params object[] args )
		{
			if ( IsLog )
			{
				// The color tags are wrapped around the format string before Unity substitutes
				// args, so its placeholders survive. For example, "hp {0}" with RED becomes
				// "<color=#FF0000>hp {0}</color>", and then {0} is filled from args.
				UnityEngine.Debug.LogFormat( string.Format( "<color={0}>{1}</color>", color, format ), args );
			}
		}
		//==========================================================================
		public static void LogFormat( string format, params object[] args )
		{
			if ( IsLog )
			{
				UnityEngine.Debug.LogFormat( format, args );
			}
		}
		//==========================================================================
		public static void Log( object message )
		{
			if ( IsLog )
			{
				UnityEngine.Debug.Log( message );
			}
		}
		//==========================================================================
		internal static void LogFormat( string v1, object message, int v2 )
		{
		}

		//==========================================================================
		public static void Assert( bool condition, string text = "" )
		{
		}

		/// <summary>
		/// Evaluated once when the class is first used, so every LogToFile call appends to this
		/// single file.
		/// </summary>
		static string DebugFile = Path.Combine( UnityEngine.Application.persistentDataPath, "game2.log" );

		//==========================================================================
		public static void RegisterLogCallback()
		{
			// Adding the handler twice would make it run twice per message, because the event
			// keeps one entry per subscription.
			UnityEngine.Application.logMessageReceived += _HandleLog;
		}

		public static void UnregisterLogCallback()
		{
			UnityEngine.Application.logMessageReceived -= _HandleLog;
		}

		private static UnityEngine.Application.LogCallback unityLogCallback;
		private static UnityEngine.Application.LogCallback unityLogCallback2;

		//==========================================================================
		public static void LogToFile( string tag, string msg )
		{
			if ( !IsLog) return;
			// DateTime.Now is converted to UTC and printed with the current culture's default
			// format, so the line layout depends on the device locale.
			string str = string.Format( "Time : {0} tag:{1}   msg:{2}  ",
				System.DateTime.Now.ToUniversalTime().ToString(), tag, msg );
			FileInfo fileInfo = new FileInfo( DebugFile );
			StreamWriter streamWriter;
			// The file is appended to when it exists and created otherwise. The writer is opened
			// and closed on each call, so no handle stays open between lines.
			if ( fileInfo.Exists )
			{
				streamWriter = fileInfo.AppendText();
			}
			else
			{
				streamWriter = fileInfo.CreateText();
			}
			streamWriter.WriteLine( str );
			streamWriter.Close();
			streamWriter.Dispose();
		}

		//==========================================================================
		public static void ReportException( string EventMsg, Dictionary<string, object> customAttributes = null )
		{
			if ( customAttributes == null )
			{
				customAttributes = new Dictionary<string, object>();
			}
			customAttributes.Add( "StackInfo", GetStackInfo() );
		}

		//==========================================================================
		private static string GetStackInfo()
		{		
			StringBuilder stringBuilder = new StringBuilder();
			StackTrace stackTrace = new StackTrace();
			StackFrame[] frames = stackTrace.GetFrames();
			int frameCount = frames.Length;
			// At most four frames are read, counted from GetStackInfo itself, so with a deeper
			// stack only the innermost callers appear.
			if ( frameCount > 4 )
			{
				frameCount = 4;
			}
			for ( int i = 0; i < frameCount; i++ )
			{
				MethodBase method = frames[i].GetMethod();
				// Entries are appended with no separator, so two frames give "[CALL STACK][0]:
				// ...[CALL STACK][1]: ..." as one unbroken string.
				stringBuilder = stringBuilder.Append( string.Format( "[CALL STACK][{0}]: {1}.{2}", i, method.DeclaringType.FullName, method.Name ) );
			}
			return stringBuilder.ToString();
		}

		/// <summary>
		/// debugger - write UnityEngine logs to file without extra log - Stack Overflow.htm
		/// https://stackoverflow.com/questions/34235276/write-unityengine-logs-to-file-without-extra-log
		/// </summary>
		/// <param name="condition"></param>
		/// <param name="stackTrace"></param>
		/// <param name="type"></param>
		static void _HandleLog( string condition, string stackTrace, UnityEngine.LogType type )
		{        
			// check if exceptions have occured
			if ( type == UnityEngine.LogType.Exception )
			{
				var sb = new StringBuilder();
				sb.Append( condition );
				sb.Append( "\nStackTrace : \n" );
				sb.Append( stackTrace );

				// This is a post-increment: counts 0, 1 and 2 pass the test, so only the first
				// three exceptions write a dump, while later ones still raise the counter.
				if ( _nDumpCount++ < 3 )
				{
					var timestamp = TimeUtils.GetTimestamp() + ".dmp";
					// Dumps are grouped in a folder for the running app version, with the
					// timestamp plus ".dmp" as the file name.
					var path = UnityEngine.Application.persistentDataPath + "/csharpcrash/" + UnityEngine.Application.version + "/" + timestamp;
					Utils.CreateDir( path );
					FileInfo fileInfo = new FileInfo( path );
					// If a dump with the same timestamp already exists, it is left as it is and
					// this exception is not written.
					if ( !fileInfo.Exists )
					{
						StreamWriter streamWriter = fileInfo.CreateText();
						streamWriter.WriteLine( sb.ToString() );
						streamWriter.Close();
						streamWriter.Dispose();
					}
					else
					{
						Assert( false );
					}
				}
			}
		}
	}
}
