/*
 * Extracts bundled resources in two stages on a worker thread, while the main thread polls
 * progress every 0.2 s. First it copies one file under assets/Unzip out of the archive at the
 * application data path into DHAppManager.mStaDataPath. Then it extracts that copied Unzip.zip
 * into the same root. The worker and UpdateProgress share state through mStaPercent, mUnzipState
 * and mIsPreUnzip, which the worker writes and the main thread reads. State 1 runs
 * mOnUnzipFinished and stops polling; a negative state opens a failure dialog and stops polling.
 */
using UnityEngine;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

public class DHUnzipInnerResource : MonoBehaviour
{
    public UILabel mPercentLabel;
    public UISlider mSlider;
    /// <summary>
    /// Read on the main thread in Start because the worker thread later uses it and Unity APIs are
    /// main-thread only.
    /// </summary>
    private string mInnerDataPath = string.Empty;

    // 解压进度
    static double mStaPercent = 0.0;
    // 解压状态
    // 0 还没有开始
    // 1 解压成功
    // -1 解压失败
    // -2 文件不对，解压取不到记录数(返回错误)
    // 2 正在解压
    private int mUnzipState = 0;

    /// <summary>
    /// Invoked from UpdateProgress on the main thread, never from the worker thread.
    /// </summary>
    public VoidCall mOnUnzipFinished = null;

    // Use this for initialization
    void Start()
    {

        mInnerDataPath = Application.dataPath;
        mSlider.sliderValue = 0;
        mPercentLabel.text = string.Format(Localization.GetValue("NOW_OPTIMIZE_RESOURCE"), 0);

        // The worker thread runs both extraction stages, so Start returns at once and the scene
        // keeps rendering.
        System.Threading.ThreadStart threadStart = new System.Threading.ThreadStart(UnzipResource);
        System.Threading.Thread thread = new System.Threading.Thread(threadStart);
        thread.Start();

        // 按帧取变量
        InvokeRepeating("UpdateProgress", 0, 0.2f);
    }

    /// <summary>
    /// Estimated progress for the first stage. It grows by 0.002 on each 0.2 s call, which is 1%
    /// per second.
    /// </summary>
    double mPreUnzipPercent = 0.0;
    bool mIsPreUnzip = true;
    void UpdateProgress()
    {
        if (mIsPreUnzip == true)
        {
            mPreUnzipPercent += 0.002f;
            // Shows the larger of the estimated and real progress, and the estimate counts only
            // below 0.95. For example, an estimate of 0.30 with real progress of 0.10 shows 30,
            // while real progress of 0.50 shows 50.
            if (mPreUnzipPercent > mStaPercent && mPreUnzipPercent < 0.95f)
            {
                mPercentLabel.text = string.Format(Localization.GetValue("PRE_OPTIMIZE_RESOURCE"), (int)(mPreUnzipPercent * 100));
            }
            else
            {
                mPercentLabel.text = string.Format(Localization.GetValue("PRE_OPTIMIZE_RESOURCE"), (int)(mStaPercent * 100));
            }
        }
        else
        {
            mPercentLabel.text = string.Format(Localization.GetValue("NOW_OPTIMIZE_RESOURCE"), (int)(mStaPercent * 100));
        }

        if (mIsPreUnzip == true)
        {
            if (mPreUnzipPercent > mStaPercent && mPreUnzipPercent < 0.95f)
            {
                mSlider.sliderValue = (float)mPreUnzipPercent;
            }
            else
            {
                mSlider.sliderValue = (float)mStaPercent;
            }
        }
        else
        {
            mSlider.sliderValue = (float)mStaPercent;
        }

        // Checked after the label and slider update, so the last percentage is drawn before the
        // callback runs or the dialog opens.
        if (mUnzipState == 1)
        {
            if (null != mOnUnzipFinished)
            {
                mOnUnzipFinished();
            }

            CancelInvoke("UpdateProgress");
        }
        else if (mUnzipState < 0)
        {
            DHUtils.OpenCommonDialog(Localization.GetValue("RESOURCE_OPTIMIZE_FAILED_HINTS"));

            CancelInvoke("UpdateProgress");
        }
    }

    /// <summary>
    /// Both stages run one after the other on this thread, and Unzip runs whatever state GetZipFile
    /// left. mStaPercent is reset so each stage counts from 0.
    /// </summary>
    private void UnzipResource()
    {
        mStaPercent = 0.0;
        GetZipFile(mInnerDataPath, "assets/Unzip");

        Unzip(DHAppManager.mStaDataPath + "/assets/Unzip/Unzip.zip", DHAppManager.mStaDataPath + "/");
    }

    /// <summary>
    /// Clearing mIsPreUnzip first switches UpdateProgress to real progress. An exception while
    /// sizing or opening sets -1, and a total size of 0 sets -2, which also keeps the division
    /// below from dividing by zero. Progress is bytes written over the total; for example,
    /// 1,024,000 of 4,096,000 gives 0.25.
    /// </summary>
    private void Unzip(string zipPath, string directoryPath)
    {
        mIsPreUnzip = false;
        mStaPercent = 0.0;

        if (!string.IsNullOrEmpty(zipPath))
        {
            long sizeAll = 0;
            ZipInputStream s = null;
            try
            {
                sizeAll = DHUtils.GetDecompressedFileSize(zipPath, directoryPath);
                s = new ZipInputStream(File.OpenRead(zipPath));
            }
            catch (System.Exception e)
            {
                mUnzipState = -1;
                Debug.LogError("unzip error: e=" + e.ToString());
                return;
            }
            if (null == s || sizeAll == 0)
            {
                mUnzipState = -2;
                return;
            }

            ZipEntry theEntry;
            int size = 2048;
            byte[] data = new byte[2048];
            long sizeNow = 0;
            try
            {
                // Entries with a file name are written to directoryPath plus the entry name, and
                // entries without one are created as directories. If a file's directory does not
                // exist yet, File.Create throws and the state becomes -1.
                while ((theEntry = s.GetNextEntry()) != null)
                {
                    string fileName = Path.GetFileName(theEntry.Name);

                    if (!string.IsNullOrEmpty(fileName))
                    {
                        FileStream streamWriter = File.Create(directoryPath + theEntry.Name);
                        while (true)
                        {
                            size = s.Read(data, 0, data.Length);
                            if (size > 0)
                            {
                                sizeNow += size;
                                mStaPercent = (double)sizeNow / (double)sizeAll;
                                streamWriter.Write(data, 0, size);
                            }
                            else
                            {
                                break;
                            }
                        }
                        streamWriter.Close();
                    }
                    else
                    {
                        string path = directoryPath + theEntry.Name;
                        if (!Directory.Exists(path))
                        {
                            Directory.CreateDirectory(path);
                        }
                    }

                }
                // Reached only when every entry has been read without an exception.
                mUnzipState = 1;
            }
            catch (System.Exception e)
            {
                mUnzipState = -1;
                Debug.LogError("unzip error: e=" + e.ToString());
            }
            s.Close();
        }
    }

    /// <summary>
    /// Returns the size of the first non-empty file whose directory name contains directoryPath,
    /// not a total, because it returns as soon as the sum is above zero. For example, a directory
    /// entry assets/Unzip/ followed by assets/Unzip/Unzip.zip of 5,000 bytes returns 5,000. It
    /// returns 0 when no entry matches.
    /// </summary>
    public long GetUnzipFileSize(string zipPath, string directoryPath)
    {
        long uncompSize = 0;

        if (!string.IsNullOrEmpty(zipPath))
        {
            ZipInputStream s = new ZipInputStream(File.OpenRead(zipPath));
            if (null == s)
                return 0;

            ZipEntry theEntry;
            while ((theEntry = s.GetNextEntry()) != null)
            {
                string directoryName = Path.GetDirectoryName(theEntry.Name);
                string fileName = Path.GetFileName(theEntry.Name);

                if (directoryName.Length > 0 && directoryName.Contains(directoryPath))
                {
                    if (!string.IsNullOrEmpty(fileName))
                    {
                        uncompSize += theEntry.Size;
                    }

                    if (uncompSize > 0)
                    {
                        return uncompSize;
                    }
                }
            }

            s.Close();
        }

        return uncompSize;
    }

    /// <summary>
    /// Sets state 2, then copies the first matching file under mStaDataPath, creating its directory
    /// first. Progress is measured against GetUnzipFileSize, which sizes that same single file. Any
    /// exception sets -1.
    /// </summary>
    void GetZipFile(string zipFilePath, string dir)
    {
        int size = 2048;
        byte[] data = new byte[2048];
        long sizeNow = 0;
        mUnzipState = 2;
        long sizeAll = GetUnzipFileSize(zipFilePath, dir);
        try
        {
            using (ZipInputStream s = new ZipInputStream(File.OpenRead(zipFilePath)))
            {
                ZipEntry theEntry;
                while ((theEntry = s.GetNextEntry()) != null)
                {
                    string directoryName = Path.GetDirectoryName(theEntry.Name);
                    string fileName = Path.GetFileName(theEntry.Name);

                    if (directoryName.Length > 0 && directoryName.Contains(dir))
                    {
                        Directory.CreateDirectory(DHAppManager.mStaDataPath + "/" + directoryName);

                        if (!string.IsNullOrEmpty(fileName))
                        {
                            using (FileStream streamWriter = File.Create(DHAppManager.mStaDataPath + "/" + theEntry.Name))
                            {
                                while (true)
                                {
                                    size = s.Read(data, 0, data.Length);
                                    if (size > 0)
                                    {
                                        sizeNow += size;
                                        mStaPercent = (double)sizeNow / (double)sizeAll;
                                        streamWriter.Write(data, 0, size);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }

                            // Stops after the first file is written, so only one entry under dir
                            // is copied.
                            break;
                        }
                    }
                }
            }
        }
        catch (System.Exception)
        {
            mUnzipState = -1;
        }
    }

    /// <summary>
    /// Type of mOnUnzipFinished: no arguments and no result.
    /// </summary>
    public delegate void VoidCall();
}
