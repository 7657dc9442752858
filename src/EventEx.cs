/*
 * Demonstrates the Sprite event API. Start spawns an empty Sprite and registers three listeners on
 * it: one keyed by a string, one keyed by an int, and one that receives a CEvent. OnGUI draws two
 * buttons. The first dispatches the string and int events with no data. The second dispatches an
 * EventData, which the handler reads back from CEvent.data.
 */
using UnityEngine;

/// <summary>
/// Payload carried by the data event and read back in Event_2_handle_string_data.
/// </summary>
public class EventData {
    public int id;
    public string Name;
    public EventData(int id,string Name)
    {
        this.id = id;
        this.Name = Name;
    }
}

public class EventEx : MonoBehaviour {
    public Sprite empty_link;

    private Sprite event_1_obj;
    private string EVENT_1_CLICK_STRING = "EVENT_1_CLICK";
    private int EVENT_1_CLICK_INT = 1;
    private string EVENT_2_CLICK_STRING_DATA = "EVENT_2_CLICK_STRING_DATA";

    void Start()
    {
        event_1_obj = (Sprite)Instantiate(empty_link);
        event_1_obj.transform.parent = this.transform;

        //事件方法有两个重载一个是无参的
        event_1_obj.addEventListener(EVENT_1_CLICK_STRING, Event_1_handle_string);
        event_1_obj.addEventListener(EVENT_1_CLICK_INT, Event_1_handle_int);
        //有参的必须带有CDATA类型参数
        event_1_obj.addEventListener(EVENT_2_CLICK_STRING_DATA, Event_2_handle_string_data);
    }

    void OnGUI()
    {
        // The font and the button rectangles scale with the screen: each button spans 80% of the
        // width and 10% of the height.
        GUI.skin.button.fontSize = (int)(0.05f * Screen.height);

        Rect button_start = new Rect(0.1f * Screen.width, 0.05f * Screen.height, 0.8f * Screen.width, 0.1f * Screen.height);
        if (GUI.Button(button_start, "Test Event_1"))
        {
            event_1_obj.dispatch(EVENT_1_CLICK_STRING);
            event_1_obj.dispatch(EVENT_1_CLICK_INT);
        }

        Rect button_pause = new Rect(0.1f * Screen.width, 0.175f * Screen.height, 0.8f * Screen.width, 0.1f * Screen.height);
        if (GUI.Button(button_pause, "Test Event_2"))
        {
            /*
                派发包含数据的事件
             */
            EventData tmp = new EventData(100, "JANE DOE");
            event_1_obj.dispatch(EVENT_2_CLICK_STRING_DATA, tmp);
        }

    }

    private void Event_1_handle_string()
    {
        print("Event_1_handle_string");
    }

    private void Event_1_handle_int()
    {
        print("Event_1_handle_int");
    }

    private void Event_2_handle_string_data(CEvent C_data)
    {
        // Unpacked with as, so a payload of any other type leaves tmp null.
        EventData tmp = C_data.data as EventData;
        print("Event_2_handle_string_data==" + tmp.id + "=====" +tmp.Name);
    }
}
