/*
 * On each click, queues a sample notice that plays three times two seconds apart in alternating
 * red and yellow, and adds sample lines to both prompt managers when they exist.
 */
using UnityEngine;

public class DHNoticeTest : MonoBehaviour {
    private static int count = 0;

    static bool important = false;

    void OnClick()
    {
        DHNoticeManager.AddNotice("系统公告：元旦大礼包正在派送中，请到游戏管理员处领取！！！", important ? Color.red : Color.yellow, 3, 0, 2f);
        important = !important;
        if(DHMain.m_promptManager != null)
        {
            DHMain.m_promptManager.AddPrompt("HELLO, EVERYONE!!!" + count);
            DHMain.m_promptChatManager.AddPrompt("tester:HELLO, EVERYONE!!HELLO,\uE058\uE058" + count);
        }
    }
}
