/*
 * Links a volume slider to a percent label and the first music object's AudioSource. Awake starts
 * the slider at its maximum, and Procents rewrites the label and applies the slider value to the
 * volume.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class Music : MonoBehaviour
{
    public TextMeshProUGUI MyProcent;
    public Slider MySlider;
    AudioSource audio;
    [SerializeField] GameObject[] music = new GameObject[0];

    private void Awake()
    {
        MySlider.value = MySlider.maxValue;
        if (audio != null)
            audio.volume = MySlider.maxValue / 100;
        MyProcent.text = System.Convert.ToString(MySlider.value) + "%";
    }
    public void Procents()
    {
        MyProcent.text = System.Convert.ToString(MySlider.value) + "%";
        audio = music[0].GetComponent<AudioSource>();
        // The value is divided by 100, so a slider at 50 gives volume 0.5.
        audio.volume = MySlider.value / 100;
    }
}
