/*
 * Uploads files to one FTP folder through a queue, running one WebClient at a time.
 * UploadFileAsync enqueues and starts UploadNext only when idle; each finished upload disposes its
 * client, raises UploadFileCompleted and then starts the next, so busy stays true until the queue
 * is empty. DeleteFile works synchronously and apart from the queue.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace Qualevel.Common
{
	//FTP 上传与删除
	public class clsFTP
	{
		public delegate void De_UploadProgressChanged(object sender, UploadProgressChangedEventArgs e);
		public delegate void De_UploadFileCompleted(object sender, UploadFileCompletedEventArgs e);
		public event De_UploadProgressChanged UploadProgressChanged;
		public event De_UploadFileCompleted UploadFileCompleted;

		private string folder;//远程目录，文件名直接接在其后
		private NetworkCredential credential;
		private Queue<string[]> waiting = new Queue<string[]>();//待上传 {本地文件, 远程文件名}
		private bool busy;

		//只保存参数，不连接网络
		public clsFTP(Uri remoteFolder, string user, string password)
		{
			// File names are appended to this text with no separator, so the folder must end in
			// "/": "pics/" plus "a.jpg" gives "pics/a.jpg", whereas "pics" would give "picsa.jpg".
			folder = remoteFolder.AbsoluteUri;
			credential = new NetworkCredential(user, password);
		}
		//异步上传；同一实例的多个上传依次排队，事件回到调用线程（界面线程）上触发
		//FTP 上传总是覆盖同名文件
		public void UploadFileAsync(string localFile, string remoteFileName, bool overwrite)
		{
			waiting.Enqueue(new string[] { localFile, remoteFileName });
			if (!busy)
			{
				UploadNext();
			}
		}
		private void UploadNext()
		{
			if (waiting.Count == 0)
			{
				busy = false;
				return;
			}
			busy = true;
			string[] item = waiting.Dequeue();
			WebClient client = new WebClient();
			client.Credentials = credential;
			client.UploadProgressChanged += new UploadProgressChangedEventHandler(OnProgress);
			client.UploadFileCompleted += new UploadFileCompletedEventHandler(OnCompleted);
			try
			{
				client.UploadFileAsync(new Uri(folder + item[1]), WebRequestMethods.Ftp.UploadFile, item[0]);
			}
			catch
			{
				//本地文件打不开等同步错误：丢弃此项，继续下一项
				client.Dispose();
				UploadNext();
			}
		}
		private void OnProgress(object sender, UploadProgressChangedEventArgs e)
		{
			if (UploadProgressChanged != null)
			{
				UploadProgressChanged(this, e);
			}
		}
		private void OnCompleted(object sender, UploadFileCompletedEventArgs e)
		{
			((WebClient)sender).Dispose();
			try
			{
				if (UploadFileCompleted != null)
				{
					UploadFileCompleted(this, e);
				}
			}
			finally
			{
				// Calling UploadNext in finally keeps the queue moving even when a handler throws.
				UploadNext();
			}
		}
		//删除远程文件，失败时抛出异常
		public void DeleteFile(string remoteFileName)
		{
			FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new Uri(folder + remoteFileName));
			request.Method = WebRequestMethods.Ftp.DeleteFile;
			request.Credentials = credential;
			// GetResponse throws a WebException when the server refuses the delete; the empty
			// using only closes the response.
			using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
			{
			}
		}
	}
}
