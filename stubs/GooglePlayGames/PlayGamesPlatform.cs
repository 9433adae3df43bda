// A plain stand-in for the Google Play Games plug-in, not the plug-in itself: a local player signs
// in on the next frame, and each report is kept here and printed when its value changes.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi.Multiplayer { }

namespace GooglePlayGames {
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser {
		Dictionary<string, double> reported = new Dictionary<string, double>();

		public static void Activate() {
			if (!(Social.Active is PlayGamesPlatform))
				Social.Active = new PlayGamesPlatform();
		}

		public ILocalUser localUser => this;
		public bool authenticated { get; private set; }

		public void Authenticate(Action<bool> callback) {
			Engine.later += () => {
				authenticated = true;
				callback(true);
			};
		}

		public void ReportScore(long score, string board, Action<bool> callback) { report("leaderboard " + board + " score", score, callback); }

		public void ReportProgress(string achievement, double progress, Action<bool> callback) { report("achievement " + achievement + " progress", progress, callback); }

		void report(string what, double value, Action<bool> callback) {
			double last;
			if (!reported.TryGetValue(what, out last) || last != value)
				Console.WriteLine("Play Games: " + what + " " + value);
			reported[what] = value;
			callback(true);
		}
	}
}
