/*
 * Runs one HTTP request at a time per instance on a background thread and returns a typed
 * HttpRequestResult to a handler on the owning form's UI thread. ServiceRequest stores the
 * parameters and handler, raises busyCount, and queues the overlay and spinner on the form.
 * StartServiceThread builds the request through InvokeService and calls BeginGetResponse.
 * responseCallback opens the response stream, gzip-decoded when flagged, and readDataCallback
 * reads it in 1024-byte chunks into a memory buffer until end of stream. DoGetData then lowers
 * busyCount, invokes the handler and removes the UI; errors reach DoGetData as failure results
 * through DoGetFailure.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ZalneVio.Controls;
using LitJson;
using Calmebex.AppUtils.Logging;
using System.Linq;

namespace Calmebex.AppUtils
{
    public class WebServiceProxy<TValue,TErrMsg>
    {
        /// <summary>
        /// ServiceRequest replaces this handler rather than adding to it, so only the latest
        /// handler receives results.
        /// </summary>
        public event ReadDataComplectedEventHandler OnReadDataComplected;

        // 主工作了线程，启动线程异步发送请求包
        private Thread serviceThread;

        // 请求服务包的参数
        private ServiceRequestParams _reParams;

        //外围窗体
        private Form owningForm;
        public Form OwningForm
        {
            get { return owningForm; }
            set { owningForm = value; }
        }

        /// <summary>
        /// 编辑状态
        /// </summary>
        private bool _ableEdit = false;
        /// <summary>
        /// When true, UnableFouced and EnableFouced skip the overlay, so the form stays usable
        /// during a request.
        /// </summary>
        public bool ableEdit
        {
            get { return _ableEdit; }
            set { _ableEdit = value; }
        }

        //提示所在的panel的key值
        private string keyName = "opactiyPl";

        #region 构造函数...
        public WebServiceProxy()
        {
         
        }

        /// <summary>
        /// Without a form, DoGetData never calls the handler, although busyCount is still released.
        /// </summary>
        public WebServiceProxy(Form form)
        {
            owningForm = form;
        }
        #endregion

        #region 读取服务器返回数据...
        protected void readDataCallback(IAsyncResult ar)
        {
            try
            {
                // 获取异步读取的结果
                WebReqState objState = ar.AsyncState as WebReqState;
                
                System.Net.CookieContainer cookieContainer = new System.Net.CookieContainer();

                // The container is rebuilt on every chunk callback. Only the one built during the
                // final zero-byte read is attached to the result.
                if (objState.WebResponse.Cookies.Count > 0)
                    cookieContainer.Add(objState.WebResponse.Cookies);

                //读取从服务器端返回的所有数据
                // 转换成string类型，然后计算长度
                int count = objState.OrginalStream.EndRead(ar);

                if (count > 0)
                {
                    // 如果装载到队列中的数据大于0，则继续获取
                    objState.ms.Write(objState.Buffer, 0, count);
                    // Each read appends up to 1024 bytes to ms and schedules the next one. A
                    // zero-length read marks the end of the body.
                    objState.OrginalStream.BeginRead(objState.Buffer, 0, 1024, new AsyncCallback(readDataCallback), objState);
                }
                else
                {
                    objState.OrginalStream.Close();
                    objState.WebResponse.Close();

                    if (OnReadDataComplected != null)
                    {
                        string content = Encoding.Default.GetString(objState.ms.ToArray());

                        // The body is passed to InvokeService.RetrunString with true, then
                        // serialized and mapped back into the typed result.
                        var result = JsonMapper.ToObject<HttpRequestResult<TValue, TErrMsg>>(InvokeService.RetrunString(true, "", content).ToJson());
                        result.myCookieContainer = cookieContainer;
                        DoGetData(result);
                    }
                }
            }
            catch (Exception err)
            {
                 // Read, decode or mapping errors become a failure result through DoGetFailure,
                 // which also releases busyCount.
                 Log.Error("读取服务器数据异常", err);
                 DoGetFailure(err);
            }
        }

        /// <summary>
        /// 异步登录服务获取的时的处理委托
        /// </summary>
        protected void responseCallback(IAsyncResult ar)
        {
            // 获取异步调用的请求对象
            HttpWebRequest httpWebRequest = ar.AsyncState as HttpWebRequest;

            if (httpWebRequest == null)
                return;

            HttpWebResponse response;
            try
            {
                // HttpWebRequest reports error statuses such as 404 or 500 by throwing
                // WebException here, so they arrive as failure results.
                response = (httpWebRequest.EndGetResponse(ar)) as HttpWebResponse;
            }
            catch (Exception e)
            {
                // 连接失败或服务器返回错误时，回调失败的结果（同 StartServiceThread），不让异常落在线程池线程上
                DoGetFailure(e);
                return;
            }

            // Other non-OK codes, such as 204, take the else branch. It releases busyCount and
            // closes the response, and no result is delivered.
            if (response.StatusCode == HttpStatusCode.OK)
            {
                try
                {
                    WebReqState objState = new WebReqState();
                    // 把获取到数据的HttpWebResponse关联到WebReqState对象上
                    objState.WebResponse = response;
                    // 将WebResponse对象中的数据流构造为Stream对象，并关联到WebReqState对象上
                    Stream stream = GZip(response);
                    // GZip wraps the stream in a GZipStream when Content-Encoding contains "gzip";
                    // other encodings pass through unchanged.
                    objState.OrginalStream = stream;
                    // 开始对objStream对象进行异步读取
                    stream.BeginRead(objState.Buffer, 0, 1024, new AsyncCallback(readDataCallback), objState);
                }
                catch (Exception err)
                {
                    Log.Error("获取服务器响应数据异常", err);
                    DoGetFailure(err);
                }

            }
            else
            {
                Interlocked.Decrement(ref busyCount);
                response.Close();
            }
        }

        #endregion

        #region ...获取服务器数据
        private void DoGetData(HttpRequestResult<TValue, TErrMsg> re)
        {
            // busyCount drops before the handler runs, so IsBusy is already false and the handler
            // may start a new request.
            Interlocked.Decrement(ref busyCount);
            if (owningForm != null)
            {
                try
                {
                    // Invoke blocks this thread until the handler finishes on the UI thread, and
                    // only then is the cleanup queued. Once the form's DialogResult is set,
                    // nothing is posted to it.
                    if (OwningForm.DialogResult == DialogResult.None ) OwningForm.Invoke(OnReadDataComplected, re);

                    if (OwningForm.DialogResult == DialogResult.None ) OwningForm.BeginInvoke(new DoControlEnventHandler(HideLoadingProgress), OwningForm);

                    if (OwningForm.DialogResult == DialogResult.None) OwningForm.BeginInvoke(new DoControlEnventHandler(EnableFouced), OwningForm);

                    if (OwningForm.DialogResult == DialogResult.None) OwningForm.BeginInvoke(new SetTabStopEnventHandler(SetTabStop), OwningForm,true);

                }
                catch (Exception err)
                {
                    // An exception thrown by the handler is re-raised by Invoke on this thread and
                    // logged here.
                    Log.Error("获取远程数据后未知错误：", err);
                }
            }
        }


        /// <summary>
        /// 以失败结果回调（同时释放忙计数）
        /// </summary>
        private void DoGetFailure(Exception err)
        {
            // The failure result is built from the exception by InvokeService.RetrunString with
            // false and mapped in the same way as a success result.
            DoGetData(JsonMapper.ToObject<HttpRequestResult<TValue, TErrMsg>>(InvokeService.RetrunString(false, err, "").ToJson()));
        }


        /// <summary>
        /// 异步请求服务,开启工作线程
        /// </summary>
        /// <param name="reParams"></param>
        /// <param name="OnSuccess"></param>
        /// <returns></returns>
        public void ServiceRequest(ServiceRequestParams reParams, ReadDataComplectedEventHandler OnSuccess)
        {
            // A call made while a request is pending is ignored, and its handler is not
            // registered.
            if (IsBusy)
                return;

            try
            {
                if (OwningForm != null)
                {
                    if (OwningForm.DialogResult == DialogResult.None)
                    {
                        // Removing the handler before adding it keeps a single Layout subscription
                        // across repeated requests.
                        OwningForm.Layout -= new LayoutEventHandler(parForm_Layout);
                        OwningForm.Layout +=new LayoutEventHandler(parForm_Layout);

                        // BeginInvoke needs the form's window handle. If it throws, the catch logs
                        // the error and the request never starts, because the busy count and
                        // thread come later.
                        OwningForm.BeginInvoke(new DoControlEnventHandler(UnableFouced), OwningForm);

                        OwningForm.BeginInvoke(new DoControlEnventHandler(ShowLaodingProgress), OwningForm);

                        OwningForm.BeginInvoke(new SetTabStopEnventHandler(SetTabStop), OwningForm,false);
                    }
                }

                _reParams = reParams;
                OnReadDataComplected = OnSuccess;

                // The count is raised before the thread starts, so IsBusy is already true for any
                // later call.
                Interlocked.Increment(ref busyCount);
                serviceThread = new Thread(new ThreadStart(StartServiceThread));
                serviceThread.IsBackground = true;
                serviceThread.Start();
            }
            catch(Exception err)
            {
                Log.Error("异步调用后执行错误{0}", err);
            }
        }

        private void StartServiceThread()
        {
            try
            {
                // Errors creating the request or calling BeginGetResponse become failure results,
                // which release busyCount.
                HttpWebRequest request = InvokeService.CreateWebRequest(_reParams);

                // 异步调用启动工作线程
                request.BeginGetResponse(new AsyncCallback(responseCallback), request);
            }
            catch (Exception e)
            {
                //失败的响应
                DoGetFailure(e);
            }
        }

        Stream GZip(HttpWebResponse response)
        {
            // The header is lowercased, so "GZIP" also matches.
            if (response.ContentEncoding.ToLower().Contains("gzip"))
            {
                GZipStream sg = new GZipStream(response.GetResponseStream(), CompressionMode.Decompress);
                return sg;
            }
            else
            {
                Stream stream = response.GetResponseStream();
                return stream;
            }
        }
        #endregion

        #region 当等待的时候操作的控件...
        /// <summary>
        /// 显示进度条
        /// </summary>
        /// <param name="control"></param>
        private void ShowLaodingProgress(Control control)
        {
            // When loadingLogoVisible is false, both showing and hiding the spinner are skipped.
            if (!loadingLogoVisible)
                return;

            //清除子容器
            foreach (Control c in control.Controls)
            {
                if (c is LoadingProgressPos)
                {
                    control.Controls.Remove(c);
                }
            }

            var progrss = new LoadingProgressPos();
            control.Controls.Add(progrss);
            //设置锁定提示信息
            progrss.BringToFront();
            progrss.Height = 50;
            progrss.Width = 50;
            // The spinner is centered horizontally and sits one spinner-height above the vertical
            // middle. On a 400x300 control it lands at (175, 100).
            progrss.Location = new Point(control.Width / 2 - progrss.Width / 2,
                                     control.Height / 2 - progrss.Height);

            //设置锁定提示信息
            progrss.Start();
        }


        private void HideLoadingProgress(Control control)
        {
            if (!loadingLogoVisible)
                return;

            //清除子容器
            foreach (Control c in control.Controls)
            {
                if (c is LoadingProgressPos)
                {
                    (c as LoadingProgressPos).Stop();
                    // The animation is stopped before the spinner is removed.
                    control.Controls.Remove(c);
                }
            }
        }

        void parForm_Layout(object sender, LayoutEventArgs e)
        {
            try
            {
                if (OwningForm == null)
                    return;

                foreach (Control c in OwningForm.Controls)
                {
                    if (c is LoadingProgressPos)
                    {
                        // Re-applies the placement formula from ShowLaodingProgress whenever the
                        // form lays out, e.g. after a resize.
                        c.Location = new Point(OwningForm.Width / 2 - c.Width / 2,
                                    OwningForm.Height / 2 - c.Height);
                    }
                }
            }
            catch (Exception err)
            {
                Log.Error("异步调用后画面加载错误", err);
            }

        }

        /// <summary>
        /// 请求期间在窗体上添加遮罩层，可编辑状态下不添加
        /// </summary>
        private void UnableFouced(Control control)
        {
            formControlList = new Dictionary<Control, bool>();

            if (_ableEdit)
                return;
           
            //清除子容器
            foreach (Control c in control.Controls)
            {
                // Any earlier overlay is removed so repeated requests do not stack panels.
                if (c is OpacityPanelPos)
                {
                    control.Controls.Remove(c);
                }
            }


            var opacityPanel = new OpacityPanelPos();
            opacityPanel.Name = keyName;
            control.Controls.Add(opacityPanel);
            opacityPanel.BringToFront();

            opacityPanel.Opacity = 8;
            opacityPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            opacityPanel.BorderColor = Color.Empty;
            opacityPanel.Location = new Point(0, 0);
            // The overlay covers the control's current size, is anchored to all sides so it
            // follows resizes, and becomes the active control so focus leaves the form's inputs.
            opacityPanel.Size = new Size(control.Width, control.Height);
            owningForm.ActiveControl = opacityPanel;
        }
        Dictionary<Control, bool> formControlList;

        private void EnableFouced(Control control)
        {
            if (_ableEdit)
                return;
           
            //不可编辑
            if (control.Controls[keyName] != null)
            {
                Control c = control.Controls[keyName];
                if(c!=null && c is OpacityPanelPos)
                {
                    control.Controls.Remove(c);
                }
            }
        }

        void SetTabStop(Control control, bool enable)
        {
        }

        #endregion

        #region ---等待处理-----

        // 每个代理自己计数：别的窗体的代理在等待时不挡住本代理的请求
        int busyCount = 0;

        /// <summary>
        /// True from ServiceRequest until DoGetData runs or a non-OK response is closed.
        /// </summary>
        public bool IsBusy
        {
            get { return busyCount > 0; }
        }

        private bool loadingLogoVisible = true;

        public bool LoadingLogoVisible
        {
            get { return loadingLogoVisible; }
            set { loadingLogoVisible = value; }
        }

        // 声明一个框架加载的事件处理
        public delegate void ReadDataComplectedEventHandler(HttpRequestResult<TValue, TErrMsg> result);

        public delegate void SetTabStopEnventHandler(Control control, bool enable);

        public delegate void DoControlEnventHandler(Control control);

        #endregion
    }
}
