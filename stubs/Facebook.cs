// Stand-in for the Facebook SDK (Facebook.Unity), a sign-in and share service: a plain replacement.
// Login happens on this machine alone, sharing prints what would be shared, and the profile picture
// is a blank texture.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity {
	public delegate void FacebookDelegate<T>(T result) where T : IResult;

	public interface IResult {
		string Error { get; }
	}
	public interface ILoginResult : IResult {}
	public interface IGraphResult : IResult {
		Texture2D Texture { get; }
	}

	public enum HttpMethod { GET, POST, DELETE }

	internal class Result : ILoginResult, IGraphResult {
		public string Error { get; set; }
		public Texture2D Texture { get; set; }
	}

	public static class FB {
		public static bool IsLoggedIn { get; private set; }

		internal static void Reset() { IsLoggedIn = false; }
		public static void Init() {}
		public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback) {
			IsLoggedIn = true;
			Console.WriteLine("facebook: logged in");
			Engine.Defer(() => callback(new Result()));
		}
		public static void LogOut() {
			IsLoggedIn = false;
			Console.WriteLine("facebook: logged out");
		}
		public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback) {
			if (IsLoggedIn) {
				callback(new Result { Texture = new Texture2D(50, 50) { name = "facebook" + query } });
			} else {
				callback(new Result { Error = "not logged in" });
			}
		}
		public static void ShareLink(Uri contentURL, string contentTitle, string contentDescription) {
			Console.WriteLine("facebook: shared \"" + contentTitle + "\" - \"" + contentDescription.Replace("\n", "\\n") + "\" " + contentURL);
		}
	}
}
