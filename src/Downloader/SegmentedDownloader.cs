/*
 * Downloads one URL as parallel byte ranges and joins them into one file. Start sends a probe
 * request for the length and extension, splits the length into one inclusive range per thread, and
 * starts threads named by their index. Each DownloadPart uses that name to find its range and
 * part-file slot, writes into its own part file and adds to a shared byte counter under syncRoot.
 * The worker that brings the finished count up to threadCount calls MergeParts, then sets
 * isCompleted. Any exception shows a message and ends the process.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using System.Net;
using System.Windows.Forms;
namespace Downloader
{
	internal class SegmentedDownloader
	{
		/// <summary>
		/// Running total for all workers, updated under syncRoot and read by GetBytesDownloaded for
		/// progress.
		/// </summary>
		private volatile int bytesDownloaded;

		private string extension;

		private string fileName;

		private long contentLength;

		private string url;

		private bool isCompleted;

		private string outputDirectory;

		public Thread[] Threads;

		private string[] partFiles;

		private object syncRoot = new object();

		/// <summary>
		/// One inclusive [start, end] pair per thread index, in the form passed to AddRange.
		/// </summary>
		private List<List<int>> ranges = new List<List<int>>();

		/// <summary>
		/// Number of workers that finished reading, guarded by syncRoot.
		/// </summary>
		private short completedParts;

		private int threadCount;

		public SegmentedDownloader(int threadCount, string url, string outputDirectory)
		{
			this.threadCount = threadCount;
			Threads = new Thread[threadCount];
			partFiles = new string[threadCount];
			this.url = url;
			this.outputDirectory = outputDirectory;
		}

		private void MergeParts()
		{
			Stream stream = null;
			BinaryWriter binaryWriter = null;
			try
			{
				// FileMode.Create overwrites any existing file at the output path.
				stream = new FileStream(string.Format(RuOPAEWhnU8nOy5840.b.D8hF03RfL(5162), outputDirectory, GetFileName()), FileMode.Create);
				binaryWriter = new BinaryWriter(stream);
				// Parts are appended in index order, which matches byte order because range i
				// starts at i * partSize.
				foreach (string item in partFiles)
				{
					using (FileStream fileStream = new FileStream(item, FileMode.Open))
					{
						BinaryReader binaryReader = new BinaryReader(fileStream);
						// Each part is read whole into memory before it is appended.
						binaryWriter.Write(binaryReader.ReadBytes((int)fileStream.Length));
						binaryReader.Close();
					}
					File.Delete(item);
				}
			}
			catch (Exception ex)
			{
				ShowErrorAndExit(ex.Message);
			}
			finally
			{
				binaryWriter.Close();
				stream.Close();
			}
		}

		private void DownloadPart()
		{
			Stream stream = null;
			Stream fileStream = null;
			bool allPartsDone = false;
			try
			{
				// The thread name keeps part files apart and is also the index into partFiles and
				// ranges.
				string partFile = string.Format(RuOPAEWhnU8nOy5840.b.D8hF03RfL(5180), outputDirectory, GetFileName(), Thread.CurrentThread.Name);
				partFiles[Convert.ToInt32(Thread.CurrentThread.Name)] = partFile;
				HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
				// With a length of 0 or -1 (unknown), no Range header is sent and the whole body
				// is requested.
				if (contentLength > 0)
				{
					httpWebRequest.AddRange(ranges[Convert.ToInt32(Thread.CurrentThread.Name)][0], ranges[Convert.ToInt32(Thread.CurrentThread.Name)][1]);
				}
				HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
				stream = httpWebResponse.GetResponseStream();
				fileStream = new FileStream(partFile, FileMode.Create);
				byte[] buffer = new byte[1024];
				// Reading starts only if the server answered 206 Partial Content or this is worker
				// 0; otherwise the loop body never runs and the part file stays empty. Each 1 KB
				// buffer is followed by a 20 ms sleep.
				for (int bytesRead = (httpWebResponse.StatusCode == HttpStatusCode.PartialContent || Convert.ToInt32(Thread.CurrentThread.Name) == 0) ? stream.Read(buffer, 0, buffer.Length) : 0; bytesRead > 0; bytesRead = stream.Read(buffer, 0, buffer.Length))
				{
					Thread.Sleep(20);
					lock (syncRoot)
					{
						bytesDownloaded += bytesRead;
					}
					fileStream.Write(buffer, 0, bytesRead);
				}
				lock (syncRoot)
				{
					completedParts++;
					// The check sits inside the lock, so only the worker that makes the count
					// equal threadCount sees true and merges.
					allPartsDone = completedParts == threadCount;
				}
			}
			catch (Exception ex)
			{
				ShowErrorAndExit(ex.Message);
			}
			finally
			{
				if (stream != null)
				{
					stream.Close();
				}
				if (fileStream != null)
				{
					fileStream.Close();
				}
			}
			// The merge runs after the finally block, once this worker's own streams are closed.
			if (allPartsDone)
			{
				MergeParts();
				isCompleted = true;
			}
		}

		public void Start()
		{
			HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
			HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
			// The extension is taken from the path of the final response URI after any redirects,
			// starting at the last dot of its last segment.
			extension = Path.GetExtension(httpWebResponse.ResponseUri.AbsolutePath);
			contentLength = httpWebResponse.ContentLength;
			// Fewer bytes than threads, or a length of -1, falls back to one worker.
			if (contentLength < threadCount)
			{
				threadCount = 1;
				partFiles = new string[1];
			}
			// With 10 bytes and 3 threads, partSize is 3 and remainder is 1, which gives [0,2],
			// [3,5] and [6,9]; the last range takes the remainder.
			int partSize = (int)(contentLength / threadCount);
			int remainder = (int)(contentLength % threadCount);
			// Only the headers of the probe response are used, and it is closed before the workers
			// start.
			httpWebRequest.Abort();
			httpWebResponse.Close();
			for (int i = 0; i < threadCount; i++)
			{
				List<int> range = new List<int>();
				range.Add(i * partSize);
				if (remainder != 0 && threadCount - 1 == i)
				{
					range.Add(i * partSize + partSize + remainder - 1);
				}
				else
				{
					range.Add(i * partSize + partSize - 1);
				}
				ranges.Add(range);
				// Range i is added before thread i starts, so ranges[i] already exists when that
				// worker reads it.
				Threads[i] = new Thread(DownloadPart);
				Threads[i].Name = i.ToString();
				Threads[i].Start();
			}
		}

		public int GetBytesDownloaded()
		{
			return bytesDownloaded;
		}

		public string GetFileName()
		{
			return fileName;
		}

		public void SetFileName(string fileName)
		{
			this.fileName = fileName;
		}

		public long GetContentLength()
		{
			return contentLength;
		}

		public bool GetIsCompleted()
		{
			return isCompleted;
		}

		public void SetIsCompleted(bool isCompleted)
		{
			this.isCompleted = isCompleted;
		}

		public string GetOutputDirectory()
		{
			return outputDirectory;
		}

		public void SetOutputDirectory(string outputDirectory)
		{
			this.outputDirectory = outputDirectory;
		}

		public int GetThreadCount()
		{
			return threadCount;
		}

		private void ShowErrorAndExit(string message)
		{
			MessageBox.Show(message + RuOPAEWhnU8nOy5840.b.D8hF03RfL(5214));
			Application.Exit();
			// Environment.Exit ends the whole process with code 0, even when called from a worker
			// thread.
			Environment.Exit(0);
		}
	}
}
