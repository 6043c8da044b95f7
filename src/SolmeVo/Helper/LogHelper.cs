/*
 * Static logging helpers for the app. Each public method formats its input into one message, such
 * as an exception text with its inner exception, a name and value pair, or a fixed lifecycle note.
 * It then passes the message to LogToTrace, the single place where messages leave the class.
 */
using System;

namespace SolmeVo.Helper
{
	public class LogHelper
	{
		public static void LogDebugMessage(string message)
		{
		    LogToTrace(message);
		}

		public static void LogError(Exception exception)
		{
            // Only the direct inner exception's Message is included. A null exception throws
            // NullReferenceException when its Message is read.
            string message = "Exception raised: " + exception.Message
                    + "\r\nInner exception: " + (exception.InnerException != null ? exception.InnerException.Message : "No inner exception");
            LogToTrace(message);
        }

        public static void LogGenericApplicationError(string activity, string action, Exception exception)
        {
			// Same layout as LogError(Exception), with the activity and action added in square
			// brackets.
			string message = "Exception raised at [" + activity + "] with action [" + action + "]: " + exception.Message
					+ "\r\nInner exception: " + (exception.InnerException != null ? exception.InnerException.Message : "No inner exception");
			LogToTrace(message);
        }

		public static void LogError(string error)
		{
            LogToTrace(error);
		}

		public static void LogVariable(string varName, string varValue)
		{
            string message = "Logging: " + varName + " with value: " + varValue;
            LogToTrace(message);
        }

		public static void LogPageView(string pageName)
		{
            LogToTrace(pageName);
		}

        public static void LogAction(string actionName)
		{
            LogToTrace(actionName);
		}

        public static void LogResume()
        {
            LogToTrace("App resumed");
        }

        public static void LogPause()
        {
            LogToTrace("App paused");
        }

        public static void LogExit()
        {
            LogToTrace("App exit");
        }

        static void LogToTrace(string message)
        {
        }
	}
}
