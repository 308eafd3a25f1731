/*
 * Shows dialogue as name/text pairs, one pair per frame, and types each text one character at a
 * time. HornySlideController shows or hides scene objects when the frame reaches an action's
 * trigger. Each button press makes Slide advance frame and then ask the controller to run the
 * matching actions. When the lines run out, Slide spawns the next prefab, gives it the button,
 * hands it to the controller, advances the controller's dialogue and destroys itself.
 */
using TMPro;
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;


/// <summary>
/// Parallel arrays read at the same index: trigger frame, "show" or "hide" in any case, and target
/// object; entries must be in frame order.
/// </summary>
[Serializable]
public struct DialogueActions
{
    public int[] action_slide;
    public string[] action_type;
    public GameObject[] action_object;
}

public class HornySlideController : MonoBehaviour
{
    public Slide slide;
    private int dialogue;
    [SerializeField] private DialogueActions[] actions;
    private int action_index;
    private void Start()
    {
        slide = FindObjectOfType<Slide>();
    }
    public void InvokerNewSlide() { 
        Debug.Log(slide.frame);
        // action_index only moves forward, so with action_slide {1,1,3} frame 1 runs indices 0 and
        // 1 and stops at the entry for 3.
        while(action_index < actions[dialogue].action_slide.Length && slide.frame == actions[dialogue].action_slide[action_index])
        {
            if (actions[dialogue].action_type[action_index].ToLower() == "show")
            {
                actions[dialogue].action_object[action_index].gameObject.SetActive(true);
            }
            else if (actions[dialogue].action_type[action_index].ToLower() == "hide")
            {
                actions[dialogue].action_object[action_index].gameObject.SetActive(false);
            }
            action_index++;
        }

    }
    public void NextDialodue()
    {
        dialogue++;
        action_index = 0;
    }

}
public class Slide : MonoBehaviour
{
    [SerializeField] private string[] name;
    [SerializeField] private string[] text;
    public int frame;
    [SerializeField] TMP_Text slide_text;
    [SerializeField] TMP_Text slide_name;
    [SerializeField] private GameObject next;
    [SerializeField] private Button but;
    private HornySlideController my_step_master;
    [SerializeField] private float char_speed;
    private int cur_char;

    void Start()
    {
        but.onClick.AddListener(Next);
        if (text.Length > 0 && name.Length > 0)
        {
            slide_name.text = name[0];
            slide_text.text = text[0];
        }
        my_step_master = FindAnyObjectByType<HornySlideController>();
        frame = 0;
    }
    public void Next()
    {
        cur_char = 0;
        frame += 1;
        my_step_master.InvokerNewSlide();
        if (frame >= text.Length)
        {
            if (next != null) { 
                Slide a = Instantiate(next, transform.parent).GetComponent<Slide>();
                // Set before the clone's Start runs, so its Start hooks Next onto this same
                // button.
                a.but = but;
                a.transform.position = transform.position; 
                a.transform.rotation = transform.rotation;
                my_step_master.slide = a;
            }
            my_step_master.NextDialodue();
            Destroy(gameObject);
        }
        else
        {
            slide_text.text = "";
            // name needs at least as many entries as text, since frame here stays below
            // text.Length.
            slide_name.text = name[frame];
            StopAllCoroutines();
            StartCoroutine(NextChar());
        }
        

    }
    public IEnumerator NextChar()
    {

        // Adds one character per call; the coroutine starts itself again after each char_speed
        // wait until the line is complete.
        if(cur_char < text[frame].Length)
        {
            slide_text.text += text[frame][cur_char];
            cur_char += 1;
        }
        yield return new WaitForSeconds(char_speed);
        if(cur_char < text[frame].Length)
        {
            StartCoroutine(NextChar());
        }
    }
}
