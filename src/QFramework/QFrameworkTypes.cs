/*
 * Shared QFramework types: audio event ids, socket connection callbacks, serialization layouts and
 * option flags, and listener and async task contracts.
 */
using System;
using System.Collections;

namespace QFramework
{
    public enum AudioEvent
    {
        /// <summary>
        /// Began 6000 and Ended 6019 bracket the audio event ids 6001 to 6018.
        /// </summary>
        Began = 6000,
        SoundSwitch = 6001,
        MusicSwitch = 6002,
        VoiceSwitch = 6003,
        SetSoundVolume = 6004,
        SetMusicVolume = 6005,
        SetVoiceVolume = 6006,
        PlayMusic = 6007,
        PlaySound = 6008,
        PlayVoice = 6009,
        PauseMusic = 6010,
        ResumeMusic = 6011,
        StopMusic = 6012,
        PauseVoice = 6013,
        StopVoice = 6014,
        StopAllSound = 6015,
        PlayNode = 6016,
        AddRetainAudio = 6017,
        RemoveRetainAudioAudio = 6018,
        Ended = 6019,
    }

    public delegate void ClientConnectedCallback(ISocketClientToken client);

    public delegate void ClientDisconnectedCallback(ISocketClientToken client);

    public delegate void ClosedCallback();

    public delegate void ConnectedCallback(bool success, Exception exception);

    public delegate void DisconnectedCallback(bool success, Exception exception);

    public enum FlexiSerializationLayout
    {
        /// <summary>
        /// The layouts order members by metadata token, alphabetically, by mapping or explicitly.
        /// </summary>
        MetadataToken = 0,
        Alphabetical = 1,
        Mapping = 2,
        Explicit = 3,
    }

    [Flags]
    public enum FlexiSerializationOptions
    {
        /// <summary>
        /// Default is Fields | Properties (1 | 2 = 3); DeclaredOnly has to be added on top of it.
        /// </summary>
        Default = 3,
        Fields = 1,
        Properties = 2,
        DeclaredOnly = 4,
    }

    public interface IActionListener
    {
        void OnAction(PTSimulateAction action);
    }

    public interface IEnumeratorTask
    {
        IEnumerator DoLoadAsync(Action finishCallback);
    }
}
