/*
 * Downloads the resource archives listed in an XML manifest over HTTP, one file at a time on
 * background threads, then unzips every archive into DHAppManager.mStaDataPath and deletes the
 * archives. Main resets the shared static counters and status, parses the manifest into mUrlList,
 * and filters it into mDownloadList by skipping files that already exist. It then either starts
 * the first download or goes straight to unzipping. Each finished download removes itself from the
 * list and starts the next, so files arrive in manifest order. Progress and outcome are published
 * only through static fields that other code polls, and setting mStaForceToQuit stops both the
 * download loop and the unzip loop.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;

/// <summary>
/// One manifest run is handled at a time: each worker thread in turn reuses the instance lists and
/// the current-file fields, while the static fields are shared by all instances.
/// </summary>
class DownloadMgr
{
    /// <summary>
    /// Worker threads store these values in mStaStatus. E_UNZIP_NOW is set at the start of every
    /// Unzip call, so a successful run passes through it before E_DOWNLOAD_FINISHED.
    /// </summary>
    public enum State
    {
        E_IDLE = 0,
        E_DOWNLOADING = 1,
        E_DOWNLOAD_FINISHED = 2,
        E_DOWNLOAD_ERROR = 3,
        E_UNZIP_NOW = 4,
        E_UNZIP_FAILED = 5,
        E_MAX = 6,
    }
    /// <summary>
    /// Holds one manifest file entry. mFileName is the full local path (data folder plus the name
    /// attribute), mURL is the src attribute, and mFileSize is the expected byte count, which stays
    /// 0 when size is missing or unparsable.
    /// </summary>
    public class UrlInfo
    {
        public long mFileSize;
        public string mFileName;
        public string mURL;
    }

    /// <summary>
    /// FileDownload compares the received length against this entry's mFileSize, renames to its
    /// mFileName, and clears it on success. OBBDownloadStart does not set it, so a caller must
    /// assign it before starting an OBB download.
    /// </summary>
    public UrlInfo mCurrDownloadInfo;

    /// <summary>
    /// Both fields are set just before a worker thread starts and are read by that thread, so only
    /// one download may be in flight at a time.
    /// </summary>
    private string mCurrURL;
    private string mCurrFilePath;

    /// <summary>
    /// mUrlList keeps every manifest entry so all archives can be unzipped. mDownloadList keeps
    /// only those still missing, and its front element is always the current download.
    /// </summary>
    private List<UrlInfo> mUrlList = new List<UrlInfo>();
    private List<UrlInfo> mDownloadList = new List<UrlInfo>();

    /// <summary>
    /// mStaTotalBytes is the sum of the version total attributes. mStaAlreadyRecvedLen adds the
    /// manifest sizes of complete files, the lengths of partial .tmp files and each chunk received,
    /// so the ratio of the two gives overall progress.
    /// </summary>
    public static long mStaTotalBytes = 0;
    public static long mStaAlreadyRecvedLen = 0;

    /// <summary>
    /// Checked after each 512-byte network read and for each zip entry and chunk; Main resets it to
    /// false.
    /// </summary>
    public static bool mStaForceToQuit;
    public static State mStaStatus;

    /// <summary>
    /// Holds the ver of the last version element whose status attribute is "1", and stays empty
    /// when none matches.
    /// </summary>
    public static string mCurrResVer;

    /// <summary>
    /// Gives the percent of the current archive written so far, relative to
    /// DHUtils.GetDecompressedFileSize, and is reset to 0 for each archive.
    /// </summary>
    public static int mStaUnzipPercent;

    /// <summary>
    /// Data is written to fileName plus ".tmp", so an unfinished file never appears under its final
    /// name. GenDownloadList only treats the final name as done, so a leftover .tmp is resumed
    /// rather than skipped.
    /// </summary>
    private void DownloadStart(string url, string fileName)
    {
        mCurrFilePath = string.Format("{0}.tmp", fileName);
        mCurrURL = url;

        ThreadStart ts = FileDownload;
        Thread thread = new Thread(ts);
        thread.Start();
    }
    /// <summary>
    /// Runs on a worker thread. It resumes from the existing .tmp length by requesting a byte
    /// range, appends the body, renames on an exact size match and chains to the next entry. A size
    /// mismatch deletes the .tmp so the next try starts from zero, while a forced quit keeps it for
    /// resuming. Example: a 10000-byte file with 4096 bytes already in its .tmp requests bytes from
    /// 4096 on and succeeds only if 5904 more arrive.
    /// </summary>
    private void FileDownload()
    {
        long recvedLen = 0;
        long localLen = 0;

        FileStream fStream = null;
        if (File.Exists(mCurrFilePath))
        {
            // OpenWrite positions the stream at 0, so seeking Length bytes from Current lands at
            // the end, and new data is appended after the partial content.
            fStream = File.OpenWrite(mCurrFilePath);
            recvedLen = fStream.Length;
            // Counting the bytes already on disk keeps the progress ratio against mStaTotalBytes
            // consistent after a resume.
            mStaAlreadyRecvedLen += recvedLen;
            fStream.Seek(recvedLen, SeekOrigin.Current);//偏移文件流
        }
        else
        {
            fStream = new FileStream(mCurrFilePath, FileMode.Create);
        }
        if (fStream == null)
        {
            mStaStatus = State.E_DOWNLOAD_ERROR;
            return;
        }

        // localLen starts at the existing length, so the size check below covers the whole file
        // and not just this session's bytes.
        localLen = recvedLen;
        try
        {
            HttpWebRequest httpWebRquest = (HttpWebRequest)WebRequest.Create(new Uri(mCurrURL));
            // A range is requested only when resuming; a fresh file asks for the whole body.
            if (recvedLen > 0)
            {
                httpWebRquest.AddRange((int)recvedLen);
            }
            Stream httpLoadDataStream = httpWebRquest.GetResponse().GetResponseStream();

            byte[] buffer = new byte[512];
            int currRead = 0;

            // Read returns 0 at the end of the body, which ends the loop. The quit flag is tested
            // after each write, so at most one extra chunk is written after it is set.
            currRead = httpLoadDataStream.Read(buffer, 0, 512);

            while (currRead > 0)
            {
                localLen += currRead;
                mStaAlreadyRecvedLen += currRead;
                fStream.Write(buffer, 0, currRead);
                currRead = httpLoadDataStream.Read(buffer, 0, 512);
                if (mStaForceToQuit)
                {
                    break;
                }
            }

            // Both streams are closed before the rename below, so the .tmp is no longer held open
            // by this thread.
            fStream.Close();
            httpLoadDataStream.Close();

            // A forced quit skips both branches, leaving the .tmp for a later resume and
            // mStaStatus unchanged.
            if (!mStaForceToQuit && localLen == mCurrDownloadInfo.mFileSize)
            {
                File.Move(string.Format("{0}.tmp", mCurrDownloadInfo.mFileName), mCurrDownloadInfo.mFileName);
                // Removing the finished entry makes the next missing file the front element, which
                // ProceedDownloadList then starts on a new thread while this one ends.
                mDownloadList.Remove(mCurrDownloadInfo);
                mCurrDownloadInfo = null;
                // When the list is empty, this same worker thread unzips every manifest archive,
                // including ones downloaded in earlier runs.
                if (mDownloadList.Count > 0)
                {
                    ProceedDownloadList();
                }
                else
                {
                    // 下载完毕
                    if (DownloadCompletedProc())
                    {
                        mStaStatus = State.E_DOWNLOAD_FINISHED;
                    }
                    else
                    {
                        // 解压失败
                        mStaStatus = State.E_UNZIP_FAILED;
                    }
                }
            }
            else if (!mStaForceToQuit)
            {
                // The size does not match, so the partial data is discarded and the next attempt
                // downloads the file from the start.
                File.Delete(mCurrFilePath);
                mStaStatus = State.E_DOWNLOAD_ERROR;
            }
        }
        catch (Exception e)
        {
            // Any network or file exception leaves the .tmp in place, so the next run resumes from
            // its length.
            fStream.Close();
            mStaStatus = State.E_DOWNLOAD_ERROR;
        }
    }

    /// <summary>
    /// Unzips every manifest archive in order and stops at the first failure. The archives are
    /// deleted only when all succeed, so after a failure they stay on disk and the next Main call
    /// unzips them again via UnzipImmediate. The exception is that an error inside Unzip deletes
    /// that archive, so it is downloaded again.
    /// </summary>
    private bool DownloadCompletedProc()
    {
        for (int i = 0; i < mUrlList.Count; i++)
        {
            UrlInfo urlInfo = mUrlList[i];

            // The target folder gets a trailing separator matching the platform; ResolveEntryPath
            // normalises it and keeps entries below it.
            if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)//不直接用自定义宏，是因为mono2X编译不过
            {
                if (Unzip(urlInfo.mFileName, DHAppManager.mStaDataPath + "\\") != 1)
                {
                    return false;
                }
            }
            else
            {
                if (Unzip(urlInfo.mFileName, DHAppManager.mStaDataPath + "/") != 1)
                {
                    return false;
                }
            }
        }

        // Deletion is a separate pass after every archive has been extracted, so no archive is
        // lost when a later one fails.
        for (int i = 0; i < mUrlList.Count; i++)
        {
            UrlInfo urlInfo = mUrlList[i];

            File.Delete(urlInfo.mFileName);
        }

        return true;
    }

    /// <summary>
    /// The entry is recorded before the thread starts because FileDownload reads mCurrDownloadInfo
    /// for the size check and the rename.
    /// </summary>
    private void DownloadStart(UrlInfo urlInfo)
    {
        mCurrDownloadInfo = urlInfo;
        DownloadStart(urlInfo.mURL, urlInfo.mFileName);
    }
    /// <summary>
    /// Returns -1 for an empty manifest, 1 when at least one file is missing locally, and 2 when
    /// every file already exists. Example: three entries of 100, 200 and 300 bytes with only the
    /// first on disk give a list of the last two, add 100 to mStaAlreadyRecvedLen, and return 1.
    /// </summary>
    private int GenDownloadList()
    {
        int urlCount = mUrlList.Count;
        if (urlCount == 0)
        {
            return (-1);
        }

        mDownloadList.Clear();

        for (int i = 0; i < urlCount; i++)
        {
            string filePath = string.Empty;
            UrlInfo urlInfoTemp = mUrlList[i];
            filePath = urlInfoTemp.mFileName;

            // The only check is whether the final name exists; its size is not compared.
            if (!File.Exists(filePath))
            {
                mDownloadList.Add(urlInfoTemp);
            }
            else
            {
                mStaAlreadyRecvedLen += urlInfoTemp.mFileSize;
            }
        }

        if (mDownloadList.Count > 0)
        {
            return (1);
        }

        return (2);
    }
    /// <summary>
    /// Always starts the front element, because finished entries are removed from the list before
    /// this is called.
    /// </summary>
    private void ProceedDownloadList()
    {
        if (mDownloadList.Count > 0)
        {
            DownloadStart(mDownloadList[0]);
        }
    }
    /// <summary>
    /// Expects root, then resource, then version elements carrying ver, total and status, each
    /// holding file elements carrying name, src and size. Every version that has a ver contributes
    /// its total and its files whatever its status; status only selects mCurrResVer. A malformed
    /// document throws TBXMLException out of the TBXML constructor.
    /// </summary>
    private void GenUrlList(string xmlData)
    {
        TBXML tbxml = new TBXML(xmlData);
        TBXML.TBXMLElement rootElementTemp = tbxml.GetRootXMLElement();
        if (rootElementTemp == null)
        {
            return;
        }
        TBXML.TBXMLElement resTemp = tbxml.childElement("resource", rootElementTemp);
        // childElement returns null for a null parent, so a missing resource element leaves
        // resTemp null and adds nothing.
        resTemp = tbxml.childElement("version", resTemp);
        if (resTemp != null)
        {
            do
            {
                string resVerTemp = tbxml.valueOfAttributeForElement("ver", resTemp);
                // A version without a ver attribute is skipped entirely, including its files.
                if (resVerTemp != null)
                {
                    string verSizeTemp = tbxml.valueOfAttributeForElement("total", resTemp);
                    if (verSizeTemp != null)
                    {
                        long lenTemp = 0;
                        if (!string.IsNullOrEmpty(verSizeTemp))
                        {
                            // A failed parse leaves lenTemp at 0, so bad totals add nothing.
                            long.TryParse(verSizeTemp, out lenTemp);
                        }
                        mStaTotalBytes += lenTemp;
                    }
                    string verStateTemp = tbxml.valueOfAttributeForElement("status", resTemp);
                    if (verStateTemp != null)
                    {
                        if (verStateTemp.Equals("1"))
                        {
                            // Later matches overwrite earlier ones, so the last version with
                            // status "1" wins.
                            mCurrResVer = resVerTemp;
                        }
                    }
                    TBXML.TBXMLElement fileTemp = tbxml.childElement("file", resTemp);

                    if (fileTemp != null)
                    {
                        do
                        {
                            // Any attribute missing from a file element leaves that field of its
                            // UrlInfo at its default.
                            UrlInfo urlInfoTemp = new UrlInfo();

                            string tempStr = tbxml.valueOfAttributeForElement("name", fileTemp);
                            if (tempStr != null)
                            {
                                if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)//不直接用自定义宏，是因为mono2X编译不过
                                {
                                    urlInfoTemp.mFileName = string.Format("{0}\\{1}", DHAppManager.mStaDataPath, tempStr);
                                }
                                else
                                {
                                    urlInfoTemp.mFileName = string.Format("{0}/{1}", DHAppManager.mStaDataPath, tempStr);
                                }
                            }
                            tempStr = tbxml.valueOfAttributeForElement("src", fileTemp);
                            if (tempStr != null)
                            {
                                urlInfoTemp.mURL = tempStr;
                            }
                            tempStr = tbxml.valueOfAttributeForElement("size", fileTemp);
                            if (tempStr != null)
                            {
                                long lenTemp = 0;
                                if (!string.IsNullOrEmpty(tempStr))
                                {
                                    long.TryParse(tempStr, out lenTemp);
                                }
                                urlInfoTemp.mFileSize = lenTemp;
                            }
                            mUrlList.Add(urlInfoTemp);
                            // nextSibling follows every later child whatever its tag, so each
                            // element after the first file is read as a file.
                            fileTemp = fileTemp.nextSibling;
                        }
                        while (fileTemp != null);
                    }
                }
                // Every sibling of the first version is visited this way, whatever its tag name.
                resTemp = resTemp.nextSibling;
            }
            while (resTemp != null);
        }
    }

    /// <summary>
    /// Runs when every archive is already on disk; the thread lets Main return at once, just as it
    /// does when downloads start.
    /// </summary>
    private void UnzipImmediate()
    {
        ThreadStart ts = UnzipNow;
        Thread thread = new Thread(ts);
        thread.Start();
    }
    private void UnzipNow()
    {
        if (DownloadCompletedProc())
        {
            mStaStatus = State.E_DOWNLOAD_FINISHED;
        }
        else
        {
            mStaStatus = State.E_UNZIP_FAILED;
        }
    }

    /// <summary>
    /// Must be given the manifest XML text, and returns immediately while worker threads run. It
    /// resets all static progress state first because the statics outlive any one run. With an
    /// empty manifest (-1) nothing starts and mStaStatus stays E_IDLE.
    /// </summary>
    public void Main(string xmlData)
    {
        mStaTotalBytes = 0;
        mStaAlreadyRecvedLen = 0;

        mStaStatus = State.E_IDLE;
        mStaForceToQuit = false;

        mCurrResVer = string.Empty;

        mUrlList.Clear();
        mDownloadList.Clear();

        GenUrlList(xmlData);
        int downloadListState = GenDownloadList();
        if (downloadListState == 1)
        {
            ProceedDownloadList();
        }
        else if (downloadListState == 2)
        {
            UnzipImmediate();
        }
    }

    // return : 1 -- 成功
    //        : 0 -- 压缩包不存在
    //        :-1 -- 解压失败
    //        :-2 -- 流处理异常
    //recommended, full featured function, handles nested zip folders and large files
    //since this function recreates secondary directories and files with the same size as they were zipped
    private int Unzip(string zipPath, string directoryPath)
    {
        // ret stays 0 for an empty zipPath. unZipSize of 0 gives -2, a quit gives -1, an exception
        // gives -1 and deletes the archive, and a full pass gives 1.
        int ret = 0;
        mStaUnzipPercent = 0;
        mStaStatus = State.E_UNZIP_NOW;
        if (!string.IsNullOrEmpty(zipPath))
        {
            // unZipSize is the divisor of the percent below, and the zero check that follows keeps
            // that division away from 0.
            long unZipSize = DHUtils.GetDecompressedFileSize(zipPath, directoryPath);

            ZipInputStream s = new ZipInputStream(File.OpenRead(zipPath));
            if (s == null || unZipSize == 0)
            {
                ret = -2;
            }
            else
            {
                ZipEntry theEntry;
                int size = 2048;
                byte[] data = new byte[2048];

                long zipUnzipedSize = 0;
                try
                {
                    // GetNextEntry positions the stream at an entry's data, so the Read calls
                    // below return only that entry's bytes until 0.
                    while ((theEntry = s.GetNextEntry()) != null)
                    {
                        if (mStaForceToQuit)
                        {
                            break;
                        }
                        string entryPath = ResolveEntryPath(directoryPath, theEntry.Name);
                        // An entry whose path leaves directoryPath is skipped without reading its
                        // data.
                        if (entryPath == null)
                        {
                            continue;
                        }
                        string fileName = Path.GetFileName(theEntry.Name);
                        // A name ending in a separator has an empty file name and is handled as a
                        // directory. Example: "data/" creates a folder, while "data/a.bin" writes
                        // a file. File.Create needs its parent folder, so directory entries must
                        // come before the files inside them.
                        if (!string.IsNullOrEmpty(fileName))
                        {
                            using (FileStream output = File.Create(entryPath))
                            {
                                while (true)
                                {
                                    if (mStaForceToQuit)
                                    {
                                        break;
                                    }

                                    size = s.Read(data, 0, data.Length);
                                    if (size > 0)
                                    {
                                        zipUnzipedSize += size;
                                        // The count is cumulative over all entries of this
                                        // archive. Example: 512000 bytes written of 2048000 gives
                                        // 25.
                                        mStaUnzipPercent = (int)((double)zipUnzipedSize / unZipSize * 100);
                                        output.Write(data, 0, size);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                output.Close();
                            }
                        }
                        else
                        {
                            string dirTemp = entryPath;
                            if (!Directory.Exists(dirTemp))
                            {
                                Directory.CreateDirectory(dirTemp);
                            }
                        }
                    }
                    // A quit during or between entries reports -1 even when the files written so
                    // far are complete.
                    if (mStaForceToQuit)
                    {
                        ret = -1;
                    }
                    else
                    {
                        ret = 1;
                    }
                }
                catch (Exception e)
                {
                    // Deleting the broken archive makes GenDownloadList fetch it again on the next
                    // run.
                    ret = -1;
                    mStaStatus = State.E_UNZIP_FAILED;
                    File.Delete(zipPath);
                }
                s.Close();
            }
        }
        return ret;
    }


    // Returns the full path of a zip entry below directoryPath, or null if the entry points outside it.
    private static string ResolveEntryPath(string directoryPath, string entryName)
    {
        // GetFullPath resolves ".." segments, so the prefix test compares real locations. Example:
        // with base /data/, entry "../x" gives /x, which does not start with /data/, so null is
        // returned.
        string basePath = Path.GetFullPath(directoryPath);
        // The trailing separator stops a sibling folder such as /data2/ from passing the prefix
        // test for /data.
        if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
        {
            basePath += Path.DirectorySeparatorChar;
        }
        string fullPath = Path.GetFullPath(Path.Combine(basePath, entryName));
        if (!fullPath.StartsWith(basePath, StringComparison.Ordinal))
        {
            return null;
        }
        return fullPath;
    }

    /**
     * 以下是OBB文件的下载
     */
    public static long obbRecvedLen = 0;


    /// <summary>
    /// Uses the same thread and .tmp scheme as DownloadStart, but for a single file with no list.
    /// </summary>
    public void OBBDownloadStart(string url, string fileName)
    {
        mCurrFilePath = string.Format("{0}.tmp", fileName);
        mCurrURL = url;

        ThreadStart ts = ObbFileDownload;
        Thread thread = new Thread(ts);
        thread.Start();
    }

    /// <summary>
    /// Mirrors FileDownload, but keeps its running count in obbRecvedLen. On success it sets
    /// E_DOWNLOAD_FINISHED without unzipping or starting another file.
    /// </summary>
    public void ObbFileDownload()
    {
        long recvedLen = 0;

        FileStream fStream = null;
        if (File.Exists(mCurrFilePath))
        {
            fStream = File.OpenWrite(mCurrFilePath);
            recvedLen = fStream.Length;
            mStaAlreadyRecvedLen += recvedLen;
            fStream.Seek(recvedLen, SeekOrigin.Current);//偏移文件流
        }
        else
        {
            fStream = new FileStream(mCurrFilePath, FileMode.Create);
        }
        if (fStream == null)
        {
            mStaStatus = DownloadMgr.State.E_DOWNLOAD_ERROR;
            return;
        }

        // The count starts at the existing .tmp length, so the size check covers the whole file.
        obbRecvedLen = recvedLen;
        try
        {
            HttpWebRequest httpWebRquest = (HttpWebRequest)WebRequest.Create(new Uri(mCurrURL));
            if (recvedLen > 0)
            {
                httpWebRquest.AddRange((int)recvedLen);
            }
            Stream httpLoadDataStream = httpWebRquest.GetResponse().GetResponseStream();

            byte[] buffer = new byte[512];
            int currRead = 0;

            currRead = httpLoadDataStream.Read(buffer, 0, 512);

            while (currRead > 0)
            {
                obbRecvedLen += currRead;
                mStaAlreadyRecvedLen += currRead;
                fStream.Write(buffer, 0, currRead);
                currRead = httpLoadDataStream.Read(buffer, 0, 512);
                if (mStaForceToQuit)
                {
                    break;
                }
            }

            fStream.Close();
            httpLoadDataStream.Close();

            if (!mStaForceToQuit && obbRecvedLen == mCurrDownloadInfo.mFileSize)
            {
                // mCurrFilePath already holds the .tmp name, so this renames it to the entry's
                // final name.
                File.Move(mCurrFilePath, mCurrDownloadInfo.mFileName);
                mCurrDownloadInfo = null;
                mStaStatus = DownloadMgr.State.E_DOWNLOAD_FINISHED;
            }
            else if (!mStaForceToQuit)
            {
                File.Delete(mCurrFilePath);
                mStaStatus = DownloadMgr.State.E_DOWNLOAD_ERROR;
            }
        }
        catch (Exception e)
        {
            fStream.Close();
            mStaStatus = DownloadMgr.State.E_DOWNLOAD_ERROR;
        }
    }
}
