/*
 * Links a slider to a percent label and to the AudioSource of every object in the music array.
 * Awake starts the slider at its maximum, and Procents2 applies the slider value to each source in
 * turn.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class MusicGame : MonoBehaviour
{
    public TextMeshProUGUI MyProcent;
    public Slider MySlider;
    AudioSource audio;
    [SerializeField] private Music musicMenu;
    [SerializeField] GameObject[] music = new GameObject[0];

    private void Awake()
    {
        MySlider.value = MySlider.maxValue;
        if (audio != null)
            audio.volume = MySlider.value / 100;
        MyProcent.text = System.Convert.ToString(MySlider.value) + "%";
    }
    public void Procents2()
    {
        // With an empty music array the loop body never runs, so the label is not refreshed
        // either.
        for (int i = 0; i < music.Length; i++)
        {
            MyProcent.text = System.Convert.ToString(MySlider.value) + "%";
            audio = music[i].GetComponent<AudioSource>();
            // Each source gets the slider value over 100, so 75 sets volume 0.75.
            audio.volume = MySlider.value / 100;
        }
    }
}
