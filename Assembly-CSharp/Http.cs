using System;
using System.Net.Http;
using System.Text;
using System.Threading;

/// <summary>
/// One HTTP GET or POST, run on a worker thread. The body is kept for getHttpData and the state is
/// reported to the callback object when the request ends; the caller polls its own copy of the
/// state from the main loop.
/// </summary>
public class Http
{
    public enum HttpState
    {
        E_HTTP_STATE_IDLE = 0,
        E_HTTP_STATE_DOWNLOAD_FINISHED,
        E_HTTP_STATE_ERROR,
    }

    public interface HttpStateCB
    {
        void httpStateNotify(HttpState state);
    }

    private static readonly HttpClient mStaClient = new HttpClient();

    private byte[] mHttpData;

    public byte[] getHttpData()
    {
        return mHttpData;
    }

    public void httpRequest(string url, HttpStateCB callback)
    {
        Start(url, null, callback);
    }

    public void httpPostRequest(string url, HttpStateCB callback, string postData)
    {
        Start(url, postData, callback);
    }

    private void Start(string url, string postData, HttpStateCB callback)
    {
        Thread worker = new Thread(() => Run(url, postData, callback));
        worker.IsBackground = true;
        worker.Start();
    }

    private void Run(string url, string postData, HttpStateCB callback)
    {
        HttpState state;
        try
        {
            HttpResponseMessage response;
            if (postData == null)
            {
                response = mStaClient.GetAsync(url).GetAwaiter().GetResult();
            }
            else
            {
                StringContent content = new StringContent(postData, Encoding.UTF8, "application/x-www-form-urlencoded");
                response = mStaClient.PostAsync(url, content).GetAwaiter().GetResult();
            }
            using (response)
            {
                response.EnsureSuccessStatusCode();
                mHttpData = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
            }
            state = HttpState.E_HTTP_STATE_DOWNLOAD_FINISHED;
        }
        catch (Exception)
        {
            state = HttpState.E_HTTP_STATE_ERROR;
        }
        callback.httpStateNotify(state);
    }
}
