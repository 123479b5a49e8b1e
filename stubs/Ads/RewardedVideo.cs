// Stand-in for the rewarded-video ad service (the game shipped with an ad SDK, of which only
// Together.TGSDKVersion remains): "plays" the video and reports it watched after Seconds of
// unscaled frame time.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Ads
{
    public static class RewardedVideo
    {
        // Length of a video in unscaled seconds (it plays while the game is paused).
        public static float Seconds = 1f;

        // Videos playing: the reward callback and the seconds left.
        static readonly List<KeyValuePair<Action, float>> playing = new List<KeyValuePair<Action, float>>();

        static RewardedVideo()
        {
            EngineHost.OnReset += playing.Clear;
            EngineHost.OnUpdate += Tick;
        }

        public static void Show(Action onFinished)
        {
            Debug.Log("Ad: rewarded video playing");
            playing.Add(new KeyValuePair<Action, float>(onFinished, Seconds));
        }

        static void Tick()
        {
            for (int i = 0; i < playing.Count; i++)
            {
                playing[i] = new KeyValuePair<Action, float>(playing[i].Key, playing[i].Value - Time.unscaledDeltaTime);
            }
            List<KeyValuePair<Action, float>> done = playing.FindAll(video => video.Value <= 0f);
            playing.RemoveAll(video => video.Value <= 0f);
            foreach (KeyValuePair<Action, float> video in done)
            {
                Debug.Log("Ad: rewarded video finished");
                video.Key?.Invoke();
            }
        }
    }
}
