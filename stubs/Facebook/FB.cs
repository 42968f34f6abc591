// Stand-in for Facebook's Unity SDK and its Graph server (not the real ones). Its state is the JSON
// file that FACEBOOK_STATE_FILE names (facebook.json by default; the README shows its form), and
// every answer is computed from it. As with the SDK, answers come on a later frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;

namespace Facebook
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isGameShown);
    public delegate void FacebookDelegate(FBResult result);

    public enum HttpMethod { GET, POST }

    public class FBResult
    {
        public readonly string Text, Error;
        public FBResult(string text, string error = null) { Text = text; Error = error; }
    }

    public static class FB
    {
        static readonly string path = Environment.GetEnvironmentVariable("FACEBOOK_STATE_FILE") ?? "facebook.json";
        static JsonObject state;
        static bool isInit;
        static Answers answers;

        static JsonObject State => state ??= File.Exists(path) ? JsonNode.Parse(File.ReadAllText(path)).AsObject() : new JsonObject();
        static JsonArray Scores => State["scores"] as JsonArray ?? (JsonArray)(State["scores"] = new JsonArray());

        public static string AppId => (string)State["appId"] ?? "";
        public static bool IsLoggedIn => isInit && ((bool?)State["session"] ?? false);
        public static string UserId => IsLoggedIn ? (string)State["account"]["id"] : "";

        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity, string authResponse)
        {
            Debug.Log("FB.Init app " + AppId);
            Later(() => { isInit = true; onInitComplete(); });
        }

        /// <summary>
        /// Logs in as the file's account and saves the session; with no account the login comes
        /// back cancelled.
        /// </summary>
        public static void Login(string scope, FacebookDelegate callback)
        {
            Debug.Log("FB.Login asks for " + scope);
            Later(() => {
                bool hasAccount = State["account"] != null;
                if (hasAccount)
                {
                    State["session"] = true;
                    Save();
                }
                callback(new FBResult(new JsonObject { ["is_logged_in"] = hasAccount, ["user_id"] = UserId }.ToJsonString()));
            });
        }

        public static void PublishInstall(FacebookDelegate callback = null)
        {
            Debug.Log("FB.PublishInstall app " + AppId);
            Later(() => callback?.Invoke(new FBResult(new JsonObject { ["app_id"] = AppId }.ToJsonString())));
        }

        public static void AppRequest(string message, string[] to, string filters, string[] excludeIds, int? maxRecipients, string data, string title, FacebookDelegate callback)
        {
            Debug.Log("FB.AppRequest \"" + message + "\" filters " + filters + " to " + (to == null ? "friends the user picks" : string.Join(",", to))
                + " max " + (maxRecipients?.ToString() ?? "none") + " data " + data);
            Later(() => callback?.Invoke(new FBResult(new JsonObject { ["request"] = message, ["to"] = to == null ? null : string.Join(",", to) }.ToJsonString())));
        }

        /// <summary>
        /// GET /APPID/scores answers the stored scores in the Graph's form, for a file that names an
        /// app; POST /me/scores stores the logged-in user's score; any other query is an error.
        /// </summary>
        public static void API(string query, HttpMethod method, FacebookDelegate callback, Dictionary<string, string> formData = null)
        {
            Debug.Log("FB.API " + method + " " + query);
            Later(() => callback?.Invoke(Answer(query, method, formData)));
        }

        static FBResult Answer(string query, HttpMethod method, Dictionary<string, string> formData)
        {
            if (method == HttpMethod.GET && AppId != "" && query == "/" + AppId + "/scores")
                return new FBResult(new JsonObject {
                    ["data"] = new JsonArray(Scores.Select(s => (JsonNode)new JsonObject {
                        ["score"] = s["score"].DeepClone(),
                        ["user"] = new JsonObject { ["name"] = s["name"].DeepClone(), ["id"] = s["id"].DeepClone() },
                    }).ToArray()),
                }.ToJsonString());
            if (method == HttpMethod.POST && query == "/me/scores" && IsLoggedIn && formData != null && formData.TryGetValue("score", out string score))
            {
                Scores.Where(s => (string)s["id"] == UserId).ToList().ForEach(s => Scores.Remove(s));
                Scores.Add(new JsonObject { ["id"] = UserId, ["name"] = State["account"]["name"].DeepClone(), ["score"] = int.Parse(score) });
                Save();
                return new FBResult("true");
            }
            return new FBResult(null, "unsupported request: " + method + " " + query);
        }

        static void Save()
        {
            File.WriteAllText(path, State.ToJsonString(new System.Text.Json.JsonSerializerOptions { WriteIndented = true }));
        }

        static void Later(Action answer)
        {
            if (answers == null)
            {
                GameObject sdk = new GameObject("FacebookSDK");
                UnityEngine.Object.DontDestroyOnLoad(sdk);
                answers = sdk.AddComponent<Answers>();
            }
            answers.queue.Add((Time.frameCount, answer));
        }

        /// <summary>
        /// Hands each answer back on a frame after the one it was asked in.
        /// </summary>
        class Answers : MonoBehaviour
        {
            internal readonly List<(int frame, Action answer)> queue = new List<(int, Action)>();

            void Update()
            {
                foreach (var asked in queue.Where(asked => asked.frame < Time.frameCount).ToList())
                {
                    queue.Remove(asked);
                    asked.answer();
                }
            }
        }
    }
}
