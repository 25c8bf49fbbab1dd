/*
 * Shows a label with the current level ID and, once the HTTP reply arrives, its body decoded as
 * GB2312. Clicking the object moves the app on to the next scene.
 */
using UnityEngine;
public class DHScene1Main : MonoBehaviour {

    public void init() {

       Messenger.AddListener<MsgNode>("Network",netWorkMsgProc);

    }

    // Use this for initialization
    void Start() {

        this.init();
        DHMain.App.httpRequest("http://www.baidu.com", httpResponse);
    }

    // Update is called once per frame
    void Update() { }

    void OnGUI() {

        int lvID = 0;
        lvID = DHMain.App.getLevelID();
        string str = string.Format("This is scene {0} ", lvID);
        if (httpData != null) {
            System.Text.Encoding enc = System.Text.Encoding.GetEncoding("GB2312");           
            str += enc.GetString(httpData);    
        }
        GUILayout.Label(str);

    }

    void OnMouseDown() {

        DHMain.App.swtichToNextScene();
    }

    private byte[] httpData;
    private void httpResponse(byte[] data, Http.HttpState state) {
        // Keeps its own copy of the bytes, since OnGUI reads them again on every later frame; the
        // state argument is not checked.
        httpData = (byte[])data.Clone();

    }
    private void netWorkMsgProc(MsgNode msg) {

    }


}
