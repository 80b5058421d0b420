// Stand-in for Unity's WWW download, a real HTTP GET through the http_proxy setting,
// and its JsonUtility, handed on to System.Text.Json.
using System;
using System.Net;
using System.Net.Http;
using System.Text.Json;

namespace UnityEngine {

	public class WWW {
		public bool isDone;
		public string error;
		public string text;

		public WWW (string url) {
			string proxy = Environment.GetEnvironmentVariable ("http_proxy");
			HttpClientHandler handler = new HttpClientHandler ();
			if (!string.IsNullOrEmpty (proxy)) {
				handler.Proxy = new WebProxy (proxy);
			}
			try {
				using (HttpClient client = new HttpClient (handler) { Timeout = TimeSpan.FromSeconds (10) }) {
					// The download blocks the constructor, so isDone is already true on return;
					// Unity's WWW downloads in the background.
					HttpResponseMessage response = client.GetAsync (url).Result;
					response.EnsureSuccessStatusCode ();
					text = response.Content.ReadAsStringAsync ().Result;
				}
			} catch (Exception e) {
				error = e.GetBaseException ().Message;
			}
			isDone = true;
		}
	}

	public static class JsonUtility {
		public static T FromJson<T> (string json) {
			return JsonSerializer.Deserialize<T> (json, new JsonSerializerOptions { IncludeFields = true });
		}
	}
}
