/*
 * Holds chat data types: a sentence tagged with a chat id, a per-target private chat record with a
 * new-message count and a sentence list, and two int-keyed dictionaries for chat targets and
 * private records. The class has no methods of its own.
 */
using UnityEngine;
using System.Collections.Generic;

public class DHChatDataCtr {

    public class Sentence
    {
        public int  chatId;
        public string content;

        /// <summary>
        /// Private, so instances come only from create.
        /// </summary>
        private Sentence() { }

        public static  Sentence create(int pCID, string pContent)
        {
            return new Sentence { chatId = pCID, content = pContent };
        }
    }

    public class PrivateData
    {
        public int countForNew; //新数量
        public List<Sentence> sentences;


        /// <summary>
        /// Private, so create is the only way to get one, and it always starts with an empty
        /// sentence list rather than null.
        /// </summary>
        private PrivateData() { }

        public static PrivateData create()
        {
            return new PrivateData { sentences = new List<Sentence>()};
        }
        
    }

    public struct ChatTargetInfo
    {
      public  long cid;
      public int pid;
      public int lv;
      public string name;
      public int relation;
    }

    private  Dictionary<int, ChatTargetInfo> allChatTargets = new Dictionary<int, ChatTargetInfo>();  //保存聊天界面，最近交流的好友
    private  Dictionary<int, PrivateData> allPrivateDatas = new Dictionary<int, PrivateData>();  //保存私聊信息


    

	
}
