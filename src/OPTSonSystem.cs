/*
 * Keeps two sliders in step with the audio manager's music and sound volume. The sliders load the
 * manager's values when enabled, push each change back, and save both values to the save data when
 * disabled.
 */
using QFramework;
using UnityEngine;
using UnityEngine.UI;
using valneza.com;
 
public class OPTSonSystem : MonoBehaviour
{
    public Slider musicSlider;
    public Slider soundSlider;

    private void OnEnable()
    {
        musicSlider.value = MyAudioManager.GetInstance().musicVolume;
        soundSlider.value = MyAudioManager.GetInstance().soundVolume;
    }


    private void OnDisable()
    {
        MySaveManager.Instance.SaveMapping.musicVolume = musicSlider.value;
        MySaveManager.Instance.SaveMapping.soundVolume = soundSlider.value;
        MySaveManager.Instance.Save();
    }

    /// <summary>
    /// The float argument is ignored; the value is read from the slider directly.
    /// </summary>
    public void MusicChange(float f)
    {
        MyAudioManager.GetInstance().musicVolume = musicSlider.value;


    }

    public void SoundChange(float f)
    {
        MyAudioManager.GetInstance().soundVolume = soundSlider.value;

    }
}
