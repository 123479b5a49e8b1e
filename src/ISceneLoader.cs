/*
 * Loads and unloads a scene of SceneType as coroutines, reporting progress as a float and a
 * message.
 */
using System;
using System.Collections;

public interface ISceneLoader
{
    Type SceneType { get; }

    IEnumerator Load(object scene, Action<float, string> progressDelegate);

    IEnumerator Unload(object scene, Action<float, string> progressDelegate);
}
