/*
 * Spawns little-animal prefabs from Resources by numeric or string id, and places per-map sets of
 * animals described in an encrypted XML file. GenAnimals is the entry point. On its first call it
 * parses the file once into a static list of scenes, then instantiates each animal listed for the
 * requested map. Below quality level 3 nothing is spawned. The parsed data and the one-time flag
 * are static, so they are shared by all callers for the rest of the session.
 */
using UnityEngine;
using System.Collections.Generic;

public class LittleAnimal_Utils : MonoBehaviour 
{
    /// <summary>
    /// One scene entry from the XML: its map id and the animals to place there. Each AnimalInfo
    /// holds a prefab id and a world position, which stays at zero when the position attribute is
    /// missing or not three numbers.
    /// </summary>
    private class SceneAnimalInfo
    {
        public int mId;
        public List<AnimalInfo> mAnimalList = new List<AnimalInfo>();

        public class AnimalInfo
        {
            public int mId;
            public Vector3 mPos;
        };
    };

    /// <summary>
    /// Set before parsing. A missing or empty file is not retried on later calls, and the list then
    /// stays empty.
    /// </summary>
    private static bool mStaHaveCreate = false;
    private static List<SceneAnimalInfo> mStaSAInfoList = new List<SceneAnimalInfo>();

    //--------------------------------------------------------------------------
    public static void CreateLittleAnimal(Vector3 pos, int name)
    {
        // Returns without spawning when no prefab exists at that path, so an unknown id creates
        // nothing.
        Object prefab = Resources.Load(string.Format("Prefabs/LittleAnimals/{0}", name));
        if (prefab == null)
        {
            return;
        }

        GameObject obj = (GameObject)Object.Instantiate(prefab);
        obj.transform.localScale = Vector3.one;
        obj.transform.position = pos;
    }

    public static void CreateLittleAnimal(Vector3 pos, string name)
    {
        GameObject obj = (GameObject)Object.Instantiate(Resources.Load(string.Format("Prefabs/LittleAnimals/{0}", name)));
        obj.transform.localScale = Vector3.one;
        obj.transform.position = pos;
    }

    public static void CreateHen(Vector3 pos)
    {
        CreateLittleAnimal(pos, 34011002);
    }

    public static void CreateRabbit(Vector3 pos)
    {
        CreateLittleAnimal(pos, 34011005);
    }

    public static void CreateMickeyMouse(Vector3 pos)
    {
        CreateLittleAnimal(pos, 34011003);
    }

    public static void CreateScorpion(Vector3 pos)
    {
        CreateLittleAnimal(pos, 34011006);
    }

    public static void CreateBlueButterfly(Vector3 pos)
    {
        CreateLittleAnimal(pos, 34011004);
    }
    public static void CreateYellowButterfly(Vector3 pos)
    {
        CreateLittleAnimal(pos, 34011007);
    }

    static float[] parseNumberSequence(string number, string seperator)
    {
        if (number == null || seperator == null)
        {
            return null;
        }

        // Splits on any character in the separator and parses each piece with the invariant
        // culture. A piece that fails to parse becomes 0, so "1,x,3" yields 1, 0, 3. Null input
        // returns null.
        string[] strNums = number.Split(seperator.ToCharArray());
        float[] nums = new float[strNums.Length];

        for (int i = 0; i < strNums.Length; ++i)
        {
            float fSingle = 0;
            if (!float.TryParse(strNums[i], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out fSingle))
            {
                fSingle = 0;
            }

            nums[i] = fSingle;
        }

        return nums;
    }
    private static void Parse()
    {
        // Looks under DHMacro.dataPath first and falls back to Application.dataPath when no file
        // exists there.
        string path = DHMacro.dataPath + "/XML/Animals.rc2";

        if (!System.IO.File.Exists(path))
        {
            path = Application.dataPath + "/XML/Animals.rc2";
        }

        string s = DHXML.DecryptRC2(path);

        // Null or empty decrypted text ends parsing with nothing added to the list.
        if (string.IsNullOrEmpty(s))
        {
            return;
        }

        TBXML tbxml = new TBXML(s);
        TBXML.TBXMLElement root = tbxml.GetRootXMLElement();
        TBXML.TBXMLElement sceneMapInfoEle = null;

        if (null == root)
        {
            return;
        }

        sceneMapInfoEle = tbxml.childElement("scene", root);
        if (null != sceneMapInfoEle)
        {
            // The do-while walks scene elements through nextSibling. The body runs at least once
            // because the first child was null-checked above.
            do
            {
                SceneAnimalInfo sceneAnimalInfo = new SceneAnimalInfo();

                string attName = tbxml.valueOfAttributeForElement("id", sceneMapInfoEle);
                if (null != attName)
                {
                    // A missing id attribute leaves mId at 0.
                    sceneAnimalInfo.mId = DHUtils.ParseInt(attName);
                }

                TBXML.TBXMLElement animalEle = tbxml.childElement("animal", sceneMapInfoEle);
                if (null != animalEle)
                {
                    do
                    {
                        SceneAnimalInfo.AnimalInfo animalInfo = new SceneAnimalInfo.AnimalInfo();

                        attName = tbxml.valueOfAttributeForElement("id", animalEle);
                        if (null != attName)
                        {
                            animalInfo.mId = DHUtils.ParseInt(attName);
                        }

                        attName = tbxml.valueOfAttributeForElement("position", animalEle);
                        if (null != attName)
                        {
                            float[] nums = parseNumberSequence(attName, ",");
                            // Only a sequence of exactly three numbers sets the position; anything
                            // else keeps Vector3.zero.
                            if (null != nums && nums.Length == 3)
                            {
                                animalInfo.mPos = new Vector3(nums[0], nums[1], nums[2]);
                            }
                        }

                        sceneAnimalInfo.mAnimalList.Add(animalInfo);

                        animalEle = animalEle.nextSibling;
                    } while (null != animalEle);
                }

                mStaSAInfoList.Add(sceneAnimalInfo);

                sceneMapInfoEle = sceneMapInfoEle.nextSibling;
            } while (null != sceneMapInfoEle);
        }
    }

    public static void GenAnimals(int mapId)
    {
        // Low quality settings skip both parsing and spawning.
        if (DHMain.qualityLevel < 3)
        {
            return;
        }

        if (!mStaHaveCreate)
        {
            mStaHaveCreate = true;
            Parse();
        }

        // Searches linearly for the first scene whose id matches. Later scenes with the same id
        // are ignored because of the break.
        for (int i = 0; i < mStaSAInfoList.Count; ++i)
        {
            SceneAnimalInfo info = mStaSAInfoList[i];
            if (info.mId == mapId)
            {
                for (int j = 0; j < info.mAnimalList.Count; ++j)
                {
                    SceneAnimalInfo.AnimalInfo animalInfo = info.mAnimalList[j];
                    // Nothing records that a map was already populated, so every call for a map
                    // spawns a fresh set.
                    CreateLittleAnimal(animalInfo.mPos, animalInfo.mId);
                }

                break;
            }
        }
    }
}
