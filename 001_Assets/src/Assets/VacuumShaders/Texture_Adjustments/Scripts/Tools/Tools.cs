using UnityEngine;

namespace VacuumShaders.TextureAdjustments
{
	public static class Tools
	{
		public static void ConsoleDebug(LogType _logType, string _message)
		{
			switch (_logType)
			{
				case LogType.Error:
				case LogType.Assert:
				case LogType.Exception:
					Debug.LogError(_message);
					break;
				case LogType.Warning:
					Debug.LogWarning(_message);
					break;
				default:
					Debug.Log(_message);
					break;
			}
		}
	}
}
