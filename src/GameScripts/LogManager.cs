/*
 * Reports errors to a server: once Start registers HandleLog, every Exception, Error or Assert
 * message is posted with its text and stack trace to UrlManager.log_url.
 */
using System;
using UnityEngine;


public class LogManager: MonoBehaviour{

	void Start()
	{
		Application.RegisterLogCallback(new Application.LogCallback (HandleLog));
	}

	void HandleLog (string logString, string stackTrace, LogType type) {


		if (type == LogType.Exception || type == LogType.Error ||  type == LogType.Assert)
		{
            WWWForm post = new WWWForm();
            post.AddField("stackTrace", stackTrace);
            post.AddField("logString", logString);
			WWW req = new WWW (UrlManager.log_url,post);
		}
	}
}
