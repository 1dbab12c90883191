/*
 * Implements the Picasa Web Albums module through the Google GData client. Login creates a
 * PicasaService, routes it through the system proxy and checks the credentials by querying one
 * entry. The service is kept only when login succeeds, and RequestAlbums and UploadPhotos then
 * reuse it. Each method runs on a BackgroundWorker, reports progress with a localized message and
 * checks CancellationPending. It then either sets aArgs.Cancel or stores a result with a success
 * flag and a message in aArgs.Result. The request, argument and URI exceptions that each method
 * catches become a failed result instead of propagating.
 */
using Native;
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Net;
using System.IO;

using Google.GData.Client;
using Google.GData.Photos;
using Google.GData.Extensions;
using Google.GData.Extensions.MediaRss;

using Google.Picasa;
using System.Drawing;

namespace bc
{
	class PicasaPhotoShareModule_t : PhotoShareModuleIntf_t
	{
		#region data

		/// <summary>
		/// The session that Login creates and the other requests reuse; it is set back to null when
		/// a login fails or is cancelled.
		/// </summary>
		private PicasaService mPicasaService = null;
		#endregion


		#region public methods

		public PicasaPhotoShareModule_t()
		{			
		}

		public void Login(BackgroundWorker aWorker, DoWorkEventArgs aArgs)
		{
			PhotoShareModuleResult_t result = null;

			PhotoShareModuleLoginArgs_t loginArgs = null;

			WebProxy proxy = null;

			FeedQuery query = null;

			string message = null;

			result = null;

			loginArgs = (PhotoShareModuleLoginArgs_t)aArgs.Argument;

			message = string.Format(Module1.GetResManager2().GetString("Logging into {0}..."), this.Name());
			// Reports 50% before the network work starts and 100% once the test query returns.
			aWorker.ReportProgress(50, message);

			result = new PhotoShareModuleResult_t();

			mPicasaService = new PicasaService(AppMetaData_t.ProductName());

			try
			{
				GDataRequestFactory requestFactory = (GDataRequestFactory)(mPicasaService.RequestFactory);

				IWebProxy webProxy = null;
				Uri uri = null;

				webProxy = WebRequest.DefaultWebProxy;
				// This URI is used only to ask the default system proxy which proxy applies to
				// Picasa requests.
				uri = new Uri(PicasaQuery.CreatePicasaUri(loginArgs.mUsername, loginArgs.mPassword));

				// The proxy found for that URI gets the current user's default network credentials
				// and is applied to every request the service makes.
				proxy = new WebProxy(webProxy.GetProxy(uri));
				proxy.Credentials = CredentialCache.DefaultCredentials;
				proxy.UseDefaultCredentials = true;

				requestFactory.Proxy = proxy;

				mPicasaService.setUserCredentials(loginArgs.mUsername, loginArgs.mPassword);

				// Fetching a single entry is enough to show the credentials work; a rejected login
				// surfaces as one of the exceptions caught below.
				query = new FeedQuery(PicasaQuery.CreatePicasaUri(mPicasaService.Credentials.Username));
				query.NumberToRetrieve = 1;

				mPicasaService.Query(query);

				aWorker.ReportProgress(100, message);

				result.mSucceded = true;
			}
			catch (AuthenticationException)
			{
				result.mSucceded = false;
				result.mMessage = Module1.GetResManager2().GetString("Login failed.");
			}
			catch (GDataRequestException)
			{
				result.mSucceded = false;
				result.mMessage = Module1.GetResManager2().GetString("Login failed.");
			}
			catch (ArgumentNullException arge)
			{
				result.mSucceded = false;
				result.mMessage = string.Copy(arge.Message);
			}
			catch (UriFormatException urie)
			{
				result.mSucceded = false;
				result.mMessage = string.Copy(urie.Message);
			}

			// After a failure the service is disposed and dropped, so mPicasaService stays
			// non-null only after a successful login.
			if (result.mSucceded == false)
			{
				if (mPicasaService != null)
				{
					IDisposable disposable = (mPicasaService as IDisposable);
					if (disposable != null)
					{
						disposable.Dispose();
					}

					mPicasaService = null;
				}
			}

			// Cancellation is checked only once the login attempt has finished. A cancelled login
			// discards even a working service and leaves Result unset, which the manager reports
			// as cancelled.
			if (aWorker.CancellationPending == true)
			{
				aArgs.Cancel = true;

				if (mPicasaService != null)
				{
					IDisposable disposable = (mPicasaService as IDisposable);
					if (disposable != null)
					{
						disposable.Dispose();
					}

					mPicasaService = null;
				}
			}
			else
			{
				aArgs.Result = result;
			}
		}

		public void RequestAlbums(BackgroundWorker aWorker, DoWorkEventArgs aArgs)
		{
			PhotoShareModuleAlbumRequestResult_t result = null;

			AlbumQuery query = null;
			PicasaFeed feed = null;

			Album album = null;
			PicasaEntry picasaEntry = null;

			MediaThumbnail thumbnail = null;
			Uri link = null;
			Stream stream = null;
			ImageHolder image = null;

			// The enumerator is driven by hand; the finally block below disposes it on every exit,
			// including the early return on cancellation.
			IEnumerator<AtomEntry> loopVariable = null;
			int albumCount = 0;
			int totalAlbums = 0;
			int percentage = 0;

			PhotoAlbum_t photoAlbum = null;

			aWorker.ReportProgress(0, Module1.GetResManager2().GetString("Requesting album information..."));

			result = new PhotoShareModuleAlbumRequestResult_t();

			try
			{
				// This needs the mPicasaService that a successful Login set up.
				query = new AlbumQuery(PicasaQuery.CreatePicasaUri(mPicasaService.Credentials.Username));

				feed = mPicasaService.Query(query);

				aWorker.ReportProgress(100, Module1.GetResManager2().GetString("Requesting album information..."));

				// albumCount starts at 1, so each report includes the current album: with 4 albums
				// the reports are 25, 50, 75 and 100. An empty feed skips the loop, so the
				// division never sees a totalAlbums of 0.
				albumCount = 1;
				totalAlbums = feed.Entries.Count;

				loopVariable = feed.Entries.GetEnumerator();
				try
				{
					while (loopVariable.MoveNext())
					{
						picasaEntry = (PicasaEntry)loopVariable.Current;
						photoAlbum = null;

						if (aWorker.CancellationPending == true)
						{
							aArgs.Cancel = true;
							// Returns without setting aArgs.Result, so albums gathered so far are
							// not handed back.
							return;
						}

						percentage = (albumCount * 100) / totalAlbums;
						aWorker.ReportProgress(percentage, Module1.GetResManager2().GetString("Requesting album cover..."));

						album = new Album();
						album.AtomEntry = picasaEntry;

						// Only entries with at least one thumbnail produce a PhotoAlbum_t; for the
						// others photoAlbum stays null and nothing is added.
						if (picasaEntry.Media.Thumbnails.Count > 0)
						{
							try
							{
								thumbnail = picasaEntry.Media.Thumbnails[0];

								link = new Uri(thumbnail.Url);

								// The thumbnail stream and the temporary image are both disposed
								// when this block ends, after PhotoAlbum_t has been constructed
								// from the image.
								using (stream = mPicasaService.Query(link))

								using (ImageHolder tempImage = new ImageHolder(new Bitmap(stream)))
								{
									image = tempImage;
									photoAlbum = new PhotoAlbum_t(album.Id, album.Title, album.Summary, image);
								}
							}
							catch (Exception)
							{
								// Any failure while fetching or decoding the cover still adds the
								// album, only without an image.
								photoAlbum = new PhotoAlbum_t(album.Id, album.Title, album.Summary);
							}
						}

						if (photoAlbum != null)
						{
							result.mPhotoAlbums.Add(photoAlbum);
						}

						++albumCount;
					}
				}
				finally
				{
					IDisposable disposable = loopVariable;

					if (disposable != null)
					{
						disposable.Dispose();
					}
				}

				// Success means the feed was read, even when the album count is 0.
				result.mMessage = string.Format(Module1.GetResManager2().GetString("{0} albums received."), result.mPhotoAlbums.Count);
				result.mSucceded = true;
			}
			catch (GDataRequestException gapie)
			{
				result.mMessage = string.Copy(gapie.Message);
				result.mSucceded = false;
			}
			catch (ArgumentNullException arge)
			{
				result.mMessage = string.Copy(arge.Message);
				result.mSucceded = false;
			}
			catch (UriFormatException urie)
			{
				result.mMessage = string.Copy(urie.Message);
				result.mSucceded = false;
			}

			aArgs.Result = result;
		}

		public void UploadPhotos(BackgroundWorker aWorker, DoWorkEventArgs aArgs)
		{
			string infoMessage = null;
			string progressMessage = null;

			PhotoShareModuleUploadRequestResult_t result = null;

			int photoCount = 0;
			int totalPhotos = 0;
			int percentage = 0;

			PhotoUpload_t upload = null;
			PicasaEntry createdEntry = null;

			PhotoShareModuleUploadArgs_t uploadArgs = (PhotoShareModuleUploadArgs_t)aArgs.Argument;

			result = new PhotoShareModuleUploadRequestResult_t();

			photoCount = 0;
			totalPhotos = uploadArgs.mPhotoUploads.Count;

			infoMessage = String.Empty;

			// The argument list is moved into the result first, so each photo comes back with its
			// own Status whether it was uploaded or not.
			uploadArgs.Transfer(result.mUploadResults);
			foreach (PhotoUpload_t upload_loopVariable in result.mUploadResults)
			{
				upload = upload_loopVariable;

				if (aWorker.CancellationPending == true)
				{
					aArgs.Cancel = true;
					return;
				}

				try
				{
					// photoCount counts only successes and is read before it is incremented. Four
					// photos that all upload report 0, 25, 50 and 75, and a failed photo leaves
					// the next percentage unchanged. With no photos the loop never runs, so
					// totalPhotos is never 0 here.
					percentage = (photoCount * 100) / totalPhotos;

					progressMessage = string.Format(Module1.GetResManager2().GetString("Uploading {0} photo(s)..."), totalPhotos);

					aWorker.ReportProgress(percentage, progressMessage);


					Uri postUri = new Uri(PicasaQuery.CreatePicasaUri(mPicasaService.Credentials.Username, uploadArgs.mAlbumId));

					FileInfo fileInfo = new FileInfo(upload.FilePath);
					Stream fileStream = fileInfo.OpenRead();

					// The content type is fixed as image/jpeg, and the file path is passed as the
					// slug.
					createdEntry = mPicasaService.Insert(postUri, fileStream, "image/jpeg", upload.FilePath) as PicasaEntry;

					if (createdEntry != null)
					{
						// The upload's Name becomes the photo's summary, and Update sends that
						// change to the service.
						createdEntry.Summary.Text = upload.Name;
						createdEntry.Update();
					}

					fileStream.Close();

					infoMessage = Module1.GetResManager2().GetString("Successfully uploaded photo.");

					++photoCount;
				}
				catch (GDataRequestException gapie)
				{
					infoMessage = string.Copy(gapie.Message);
				}
				catch (ArgumentNullException arge)
				{
					infoMessage = string.Copy(arge.Message);
				}
				catch (UriFormatException urie)
				{
					infoMessage = string.Copy(urie.Message);
				}
				catch (System.Security.SecurityException sece)
				{
					infoMessage = string.Copy(sece.Message);
				}
				catch (UnauthorizedAccessException uae)
				{
					infoMessage = string.Copy(uae.Message);
				}
				catch (PathTooLongException path_too_long)
				{
					infoMessage = string.Copy(path_too_long.Message);
				}
				catch (DirectoryNotFoundException dnfe)
				{
					infoMessage = string.Copy(dnfe.Message);
				}
				catch (IOException ioe)
				{
					infoMessage = string.Copy(ioe.Message);
				}
				catch (NotSupportedException nse)
				{
					infoMessage = string.Copy(nse.Message);
				}
				finally
				{
					// For each caught outcome, the photo's Status receives either the success text
					// or that exception's message.
					upload.Status = infoMessage;
				}
			}

			// One success is enough: uploading 3 of 5 photos gives a true result that reports 3
			// photos.
			if (photoCount > 0)
			{
				result.mSucceded = true;
				result.mMessage = string.Format(Module1.GetResManager2().GetString("{0} photo(s) uploaded successfully."), photoCount);
			}
			else
			{
				result.mSucceded = false;
				result.mMessage = Module1.GetResManager2().GetString("Failed to upload photos.");
			}

			aArgs.Result = result;
		}

		public string Name()
		{
			// The display name comes from the localized resource table.
			string name = Module1.GetResManager2().GetString("Picasa Web Albums");

			return (name);
		}
		#endregion
	}
}
