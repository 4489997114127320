/*
 * Runs camera and SDK commands on background worker threads so the UI thread never blocks on
 * camera I/O. Callers put Command objects on a normal or a priority FIFO under syncLock. Each
 * worker waits on that lock, takes a priority command first and hands it to perform. perform
 * dispatches on CommandKind, calls the SDK with busy retries, and posts results and errors back
 * through uiForm.BeginInvoke and the handler delegates of the camera or owner. The owner's
 * bulbRunning flag is shared state: while it is set, workers leave the normal queue alone and only
 * priority commands run.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;
using System.Collections.Generic;

using EDSDK = SOLDAFEN.EDSDK;
using ThreadPriority = System.Threading.ThreadPriority;
using PropertyStatus = global::CameraControl2.CameraProperty.PropertyStatus;
using Camera = global::CameraControl2.CameraController;
using SdkController = global::CameraSdk2.CameraController;
using ImageFile = global::CameraControls.ImageFile;

namespace CameraControl
{
	public partial class CameraController
	{
		public class CommandQueue : IDisposable
		{
			#region Settings/Fields
			private Thread[] Workers = null;
			public Form uiForm = null;
			public CameraController owner = null;
			#endregion

			#region FIFO data structures
			/// <summary>
			/// Workers also Wait on this object and enqueuers pulse it, so every queue access by a
			/// worker, and its bulbRunning check in the wait loop, happen while it is held.
			/// </summary>
			public object syncLock = new object(); // lock for sharing normalQueue and priorityQueue
			public Queue<Command> normalQueue = new Queue<Command>();
			public Queue<Command> priorityQueue = new Queue<Command>();
			#endregion

			#region Constructors
			/// <summary>
			/// Threads start before the constructor returns, while owner and uiForm are still null.
			/// The wait loop reads owner only once the normal queue is non-empty, so nothing should
			/// be enqueued until both are set. All workers share the given name, and the static
			/// AutoDownload setting chooses Highest over AboveNormal priority.
			/// </summary>
			public CommandQueue(int numberOfThreads, string name)
			{
				Workers = new Thread[numberOfThreads];
				for (int thr = 0; thr < numberOfThreads; thr++)
				{
					Workers[thr] = new Thread(StartWork);
					Workers[thr].Name = name;
					if (SdkController.AutoDownload)
						Workers[thr].Priority = ThreadPriority.Highest;
					else
						Workers[thr].Priority = ThreadPriority.AboveNormal;
					Workers[thr].Start();
				}
			}
			#endregion

			#region public members for managing and observing contents of the signal queues
			/// <summary>
			/// stops every worker thread and waits for them to end
			/// </summary>
			public void Dispose()
			{
				// Each EnqueueNormal(null) call puts one fini on each queue, so N workers receive
				// 2N of them and each exits on the first it takes. Priority commands are taken
				// first, so a lone worker finishes its current command and any earlier priority
				// ones, then takes the priority fini and returns, leaving queued normal commands
				// unrun. Join then blocks until every thread has ended.
				foreach (Thread thr in Workers)
				{
					EnqueueNormal(null); // kill 1 thread, not noop
				}
				Thread.Sleep(1000);
				foreach (Thread thr in Workers)
				{
					thr.Join();
				}
			}
			/// <summary>
			/// A null argument is the shutdown request used by Dispose; any other command goes to
			/// the normal queue, subject to the read filters below.
			/// </summary>
			public void EnqueueNormal(Command t)
			{
				lock (this.syncLock)
				{
					if (t == null)
					{
						normalQueue.Enqueue(new Command("finiNormal", CommandType.fini));
						priorityQueue.Enqueue(new Command("finiPriority", CommandType.fini));
					}
					else
					{
						// Only propertyRead commands are deduplicated: if a waiting read has the
						// same Target on the same camera (both compared with ==), the new read is
						// not queued. Example: two reads of one property requested before the
						// worker gets to them leave a single queued read.
						bool duplicate = false;
						foreach (Command op in normalQueue)
						{
							if ((op.CommandKind == t.CommandKind) && (op.camera == t.camera) && (op.Target == t.Target) && (t.CommandKind == CommandType.propertyRead))
							{
								duplicate = true;
							}
						}
						if (!duplicate)
						{
							// While a bulb exposure runs, new property reads are dropped outright;
							// every other kind is queued and held until bulbRunning clears.
							if (!owner.bulbRunning || (t.CommandKind != CommandType.propertyRead))
								normalQueue.Enqueue(t);
						}
					}
					Monitor.PulseAll(this.syncLock);
				}
			}
			/// <summary>
			/// Priority commands skip the duplicate and bulb filters and are taken even while a
			/// bulb runs. A null is stored as is; a worker that dequeues it goes on to take a
			/// normal command.
			/// </summary>
			public void EnqueuePriority(Command t)
			{
				lock (this.syncLock)
				{
					if (t == null)
						priorityQueue.Enqueue(null);
					else
					{
						priorityQueue.Enqueue(t);
					}
					Monitor.PulseAll(this.syncLock);
				}
			}
			#endregion

			#region worker threads
			/// <summary>
			/// Worker loop: takes one command under the lock, then performs it with the lock
			/// released, so enqueuers and the timer callback are never blocked by camera I/O.
			/// </summary>
			private void StartWork()
			{
				while (true)
				{
					Command signal = null;
					lock (this.syncLock)
					{
						// Waits while there is no priority command and either the normal queue is
						// empty or a bulb is running. Example: with bulbRunning true, three normal
						// commands and no priority command, the worker keeps waiting; a bulbEnd
						// put on the priority queue ends the wait.
						while ((normalQueue.Count == 0 || owner.bulbRunning) && (priorityQueue.Count == 0))
						{
							Monitor.PulseAll(this.syncLock);
							Monitor.Wait(this.syncLock);
						}
						// Priority wins: a normal command is dequeued only when the priority queue
						// is empty or gave a null.
						if (priorityQueue.Count > 0) signal = priorityQueue.Dequeue();
						if (signal == null) signal = normalQueue.Dequeue();
					}
					if (signal != null)
					{
						// fini ends this thread without calling perform; whatever else is queued
						// stays there.
						if (signal.CommandKind == CommandType.fini) return;
						perform(signal);
					}
				}
			}

			/// <summary>
			/// Most camera cases first require Connected and not HasShutdown and drop the command
			/// silently otherwise. Results are posted with uiForm.BeginInvoke, so handlers run
			/// later on the UI thread, and failures go through postTrace. count, err, item and
			/// isBusy start fresh for each call and are shared by the retry loop of the chosen
			/// case.
			/// </summary>
			private void perform(Command op)
			{
				UInt32 err = 0;
				PropertyStatus etcResult = PropertyStatus.Ok;
				OptionProperty optionProperty;
				ImageFile item = null;
				UInt32 mcrOld = 0;
				UInt32 count = 0;
				Boolean isBusy;
				EDSDK.EdsDataType DataType;
				int PropertyValue = 0;
				UInt32 csecondsOut;
				string stringValue;

				owner.maxQueueLength = Math.Max(owner.maxQueueLength, owner.commandQueue.normalQueue.Count);
				// Command constructors never fill sdk, so every case works on the owner's current
				// SDK object.
				op.sdk = owner.sdk;

				switch (op.CommandKind)
				{
				case CommandType.propertyRead:
					if (op.camera.Connected && !op.camera.HasShutdown)
					{
						try
						{
							isBusy = false;
							// Busy retry: reads until the status is not Busy, the attempt count
							// reaches PropertyRWMaxBusyCount or the camera goes away. Example with
							// a limit of 3 and Busy every time: three reads, three sleeps of
							// PropertyRWBusySleep, three busy retries and one busy episode
							// counted, and etcResult left Busy.
							do
							{
								etcResult = op.Target.ReadValue(op.camera.cameraDevice);
								count++;
								// Every attempt posts through messageErrorHandler: the lock
								// warning on Locked_failed, otherwise empty text.
								if (etcResult == PropertyStatus.Locked_failed)
								{
									postTrace(op.camera, "Can't lock UI", "");
								}
								else
								{
									postTrace(op.camera, "", "");
								}
								if (etcResult == PropertyStatus.Busy)
								{
									Thread.Sleep(op.camera.cameraModel.PropertyRWBusySleep);
									op.camera.cameraModel.modelProfile.stats.AddBusyRetries(1);
									if (isBusy == false) op.camera.cameraModel.modelProfile.stats.AddBusyEpisodes(1);
									isBusy = true;
								}
							} while (etcResult == PropertyStatus.Busy && count < op.camera.cameraModel.PropertyRWMaxBusyCount && op.camera.Connected && !op.camera.HasShutdown);
							// Overwrites the peak with this command's attempt count rather than
							// keeping a maximum.
							op.camera.cameraModel.modelProfile.stats.BusyRetriesPeak = (int)count;
							// Only a successful read reaches propertyResultHandler; Busy,
							// Locked_failed and other statuses end without a result callback.
							if (etcResult == PropertyStatus.Ok)
							{
								if (op.camera.propertyResultHandler != null) uiForm.BeginInvoke(op.camera.propertyResultHandler, op.Target);
							}
						}
						catch (Exception msg)
						{
							// Posting the error can itself throw; that is swallowed so no
							// exception leaves perform and ends the worker thread.
							try
							{
								if (owner.errorHandler != null) uiForm.BeginInvoke(owner.errorHandler, op.camera, String.Format("Can't read {0}", op.Target.Name), msg.Message, msg);
							}
							catch (Exception)
							{
							}
						}
					}
					break;

				case CommandType.propertyWrite:
					if (op.camera.Connected && !op.camera.HasShutdown)
					{ // even if lens not connected, we still should be able to write some properties
						try
						{
							isBusy = false;
							do
							{
								// Same busy retry as propertyRead, but writing the Target's
								// pending value.
								etcResult = op.Target.WriteValue(op.sdk, op.camera.cameraDevice);
								count++;
								if (etcResult == PropertyStatus.Locked_failed)
								{
									postTrace(op.camera, "Can't lock UI", "");
								}
								else
								{
									postTrace(op.camera, "", "");
								}
								if (etcResult == PropertyStatus.Busy)
								{
									Thread.Sleep(op.camera.cameraModel.PropertyRWBusySleep);
									op.camera.cameraModel.modelProfile.stats.AddBusyRetries(1);
									if (isBusy == false) op.camera.cameraModel.modelProfile.stats.AddBusyEpisodes(1);
									isBusy = true;
								}
							} while (etcResult == PropertyStatus.Busy && count < op.camera.cameraModel.PropertyRWMaxBusyCount && op.camera.Connected && !op.camera.HasShutdown);
							op.camera.cameraModel.modelProfile.stats.BusyRetriesPeak = (int)count;
							// always read it back to confirm
							etcResult = op.Target.ReadValue(op.camera.cameraDevice);
							// The handler gets the property after the read-back, whatever the
							// write or the read-back returned.
							if (op.camera.propertyResultHandler != null) uiForm.BeginInvoke(op.camera.propertyResultHandler, op.Target);
						}
						catch (Exception msg)
						{
							try
							{
								if (owner.errorHandler != null) uiForm.BeginInvoke(owner.errorHandler, op.camera, String.Format("Can't set {0}", op.Target.Name), msg.Message, msg);
							}
							catch (Exception)
							{
							}
						}
					}
					break;

				case CommandType.extendShutdownTimer:
					if (op.camera.Connected && !op.camera.HasShutdown)
					{
						try
						{
							// A thrown exception leaves err at 0, so the finally block traces only
							// SDK error codes and never repeats the exception.
							err = op.sdk.SendCommand(op.camera.cameraDevice, CommandExtendShutDownTimer, 0);
						}
						catch (Exception msg)
						{
							postTrace(op.camera, "extendShutdownTimer exception", msg);
						}
						finally
						{
							if (err != 0) postTrace(op.camera, "extendShutdownTimer error", err);
						}
					}
					break;
				case CommandType.readCustomFunction:
					if (op.camera.Connected && !op.camera.HasShutdown)
					{
						try
						{
							PropertyValue = 0;
							csecondsOut = 0;
							stringValue = "";
							// The out value named PropertyValue receives the property size for
							// function op.intArg; the value itself is read only when the size
							// query succeeds.
							err = op.sdk.GetPropertySize(op.camera.cameraDevice, PropIdCustomFunction, op.intArg, out DataType, out PropertyValue);
							if (err == 0)
							{
								err = op.sdk.GetUIntProperty(op.camera.cameraDevice, PropIdCustomFunction, op.intArg, out csecondsOut);
								if (err == 0)
								{
									stringValue = "ok";
								}
								else
								{
									// Three known error codes map to short labels; any other error
									// leaves stringValue empty, and the raw err is passed to the
									// handler and traced either way.
									if (err == ErrNotSupported)
									{
										stringValue = "NS";
									}
									else if (err == ErrInvalidParameter)
									{
										stringValue = "INVP";
									}
									else if (err == ErrPropertiesUnavailable)
									{
										stringValue = "NA";
									}
								}
							}
							else
								stringValue = "NO_PROP_SIZE";
							// Arguments in order: camera, function ID, value read, size, label,
							// error; value and size start at 0.
							if (owner.customFunctionHandler != null) uiForm.BeginInvoke(owner.customFunctionHandler, op.camera, op.intArg, csecondsOut, PropertyValue, stringValue, err);
						}
						catch (Exception msg)
						{
							postTrace(op.camera, "readCustomFunction exception", msg);
						}
						finally
						{
							if (err != 0) postTrace(op.camera, "readCustomFunction error", err);
						}
					}
					break;
				case CommandType.releaseShutter:
					if (op.camera.Connected && !op.camera.HasShutdown)
					{
						try
						{
							isBusy = false;
							// Retries only on ErrDeviceBusy, stamping lastShotTime before each
							// attempt so it holds the time of the last try; any other error ends
							// the loop at once.
							do
							{
								op.camera.lastShotTime = DateTime.Now;
								err = op.sdk.SendCommand(op.camera.cameraDevice, CommandTakePicture, 0);
								count++;
								if (err == ErrDeviceBusy)
								{
									Thread.Sleep(op.camera.cameraModel.PropertyRWBusySleep);
									op.camera.cameraModel.modelProfile.stats.AddBusyRetries(1);
									if (isBusy == false) op.camera.cameraModel.modelProfile.stats.AddBusyEpisodes(1);
									isBusy = true;
								}
							} while (err == ErrDeviceBusy && count < op.camera.cameraModel.PropertyRWMaxBusyCount && op.camera.Connected && !op.camera.HasShutdown);
							if (op.camera.shutterReleaseHandler != null) uiForm.BeginInvoke(op.camera.shutterReleaseHandler, err);
							// The pause set by ReleaseShutterDelayed runs here on the worker, so
							// every later command waits with it.
							if (op.intArg > 0) System.Threading.Thread.Sleep(op.intArg);
						}
						catch (Exception msg)
						{
							postTrace(op.camera, "releaseShutter exception", msg);
						}
						finally
						{
							if (err != 0)
							{
								postTrace(op.camera, "releaseShutter error", err);
								// On a final SDK error, the batch counted for this release is
								// taken back off DownloadsPendingCounter; an exception thrown
								// before err was set skips this.
								op.camera.DownloadsPendingCounter -= op.camera.releaseBatchSize;
							}
						}
					}
					break;
				case CommandType.releaseShutterTimelapse:
					// Unlike releaseShutter, this also requires the camera to be Engaged, reports
					// to timelapseReleaseHandler and has no trailing pause.
					if (op.camera.Connected && !op.camera.HasShutdown && op.camera.Engaged)
					{
						try
						{
							isBusy = false;
							do
							{
								op.camera.lastShotTime = DateTime.Now;
								err = op.sdk.SendCommand(op.camera.cameraDevice, CommandTakePicture, 0);
								count++;
								if (err == ErrDeviceBusy)
								{
									Thread.Sleep(op.camera.cameraModel.PropertyRWBusySleep);
									op.camera.cameraModel.modelProfile.stats.AddBusyRetries(1);
									if (isBusy == false) op.camera.cameraModel.modelProfile.stats.AddBusyEpisodes(1);
									isBusy = true;
								}
							} while (err == ErrDeviceBusy && count < op.camera.cameraModel.PropertyRWMaxBusyCount && op.camera.Connected && !op.camera.HasShutdown);
							if (op.camera.timelapseReleaseHandler != null) uiForm.BeginInvoke(op.camera.timelapseReleaseHandler, err);
						}
						catch (Exception msg)
						{
							postTrace(op.camera, "releaseShutterTimelapse exception", msg);
						}
						finally
						{
							if (err != 0)
							{
								postTrace(op.camera, "releaseShutterTimelapse error", err);
								op.camera.DownloadsPendingCounter -= op.camera.releaseBatchSize;
							}
						}
					}
					break;
				case CommandType.shutterButtonHalfway:
					if (op.camera.Connected && !op.camera.HasShutdown)
					{
						try
						{
							// One attempt with no busy retry; the handler is told which button
							// state was requested, along with err.
							err = op.sdk.SendCommand(op.camera.cameraDevice, CommandPressShutterButton, ShutterHalfway);
							if (op.camera.shutterButtonHandler != null) uiForm.BeginInvoke(op.camera.shutterButtonHandler, EDSDK.EdsShutterButton.CameraCommand_ShutterButton_Halfway, err);
						}
						catch (Exception msg)
						{
							postTrace(op.camera, "shutterButtonHalfway exception", msg);
						}
						finally
						{
							if (err != 0) postTrace(op.camera, "shutterButtonHalfway error", err);
						}
					}
					break;
				case CommandType.shutterButtonCompletely:
					if (op.camera.Connected && !op.camera.HasShutdown)
					{
						try
						{
							op.camera.lastShotTime = DateTime.Now;
							err = op.sdk.SendCommand(op.camera.cameraDevice, CommandPressShutterButton, ShutterCompletely);
							if (op.camera.shutterButtonHandler != null) uiForm.BeginInvoke(op.camera.shutterButtonHandler, EDSDK.EdsShutterButton.CameraCommand_ShutterButton_Completely, err);
						}
						catch (Exception msg)
						{
							postTrace(op.camera, "shutterButtonCompletely exception", msg);
						}
						finally
						{
							if (err != 0) postTrace(op.camera, "shutterButtonCompletely error", err);
						}
					}
					break;
				case CommandType.shutterButtonOff:
					if (op.camera.Connected && !op.camera.HasShutdown)
					{
						try
						{
							err = op.sdk.SendCommand(op.camera.cameraDevice, CommandPressShutterButton, ShutterOff);
							if (op.camera.shutterButtonHandler != null) uiForm.BeginInvoke(op.camera.shutterButtonHandler, EDSDK.EdsShutterButton.CameraCommand_ShutterButton_OFF, err);
						}
						catch (Exception msg)
						{
							postTrace(op.camera, "shutterButtonOff exception", msg);
						}
						finally
						{
							if (err != 0) postTrace(op.camera, "shutterButtonOff error", err);
						}
					}
					break;

				case CommandType.bulbStart:
					if (op.camera.Connected && !op.camera.HasShutdown)
					{
						try
						{
							isBusy = false;
							// Starting a bulb retries on any non-zero err, not only busy. After
							// each failure it sends the end command that matches the start method
							// (BulbEnd, or button off), then waits one second.
							do
							{
								op.camera.lastShotTime = DateTime.Now;
								// UseAutofocus selects the start method: the BulbStart command, or
								// a full shutter press that uses the non-AF press value when the
								// model profile sets useNonAFBulbMode.
								if (op.UseAutofocus == true)
								{
									err = op.sdk.SendCommand(op.camera.cameraDevice, CommandBulbStart, 0);
								}
								else
								{
									if (op.camera.cameraModel.modelProfile.useNonAFBulbMode)
										err = op.sdk.SendCommand(op.camera.cameraDevice, CommandPressShutterButton, ShutterCompletelyNonAF);
									else
										err = op.sdk.SendCommand(op.camera.cameraDevice, CommandPressShutterButton, ShutterCompletely);
								}
								count++;
								if (err != 0)
								{
									postTrace(op.camera, String.Format("Bulb Start error '{0}'", EDSDK.RawErrorID(err)), err);
									if (op.UseAutofocus == true)
										op.sdk.SendCommand(op.camera.cameraDevice, CommandBulbEnd, 0);
									else
										op.sdk.SendCommand(op.camera.cameraDevice, CommandPressShutterButton, ShutterOff);
									Thread.Sleep(1000);
									op.camera.cameraModel.modelProfile.stats.AddBusyRetries(1);
									if (isBusy == false) op.camera.cameraModel.modelProfile.stats.AddBusyEpisodes(1);
									isBusy = true;
								}
							} while (err != 0 && count < op.camera.cameraModel.PropertyRWMaxBusyCount && op.camera.Connected && !op.camera.HasShutdown);
							if (err == 0)
							{
								// On success the owner takes this camera as its bulb camera, and
								// bulbRunning now holds normal commands until the timer callback,
								// bulbEnd or an external response clears it.
								op.camera.bulbEndPending = true;
								owner.camera = op.camera;
								owner.bulbRunning = true;
								owner.useShutterButtonModeBulb = false;
								owner.camera.bulbDefaultDuration = op.timeoutMs;
								// The timer is shortened by the profile's bulbCorrection, scaled
								// by 1000 and truncated to int, with a 10 ms floor. Example:
								// timeoutMs 30000 and bulbCorrection 0.25 give 30000 - 250 = 29750
								// ms; timeoutMs 100 with 0.2 gives -100, which is raised to 10.
								int bulbCorrection = (int)(owner.camera.cameraModel.modelProfile.bulbCorrection * 1000);
								int tvWithCorrection = (int)op.timeoutMs - bulbCorrection;
								tvWithCorrection = Math.Max(tvWithCorrection, 10);
								owner.StartTimer((uint)tvWithCorrection);

								// The stopwatch measures the real exposure; myCallback or
								// OnExternalResponse stop it and store the elapsed time.
								owner.bulbCheckpoint.Reset();
								owner.bulbCheckpoint.Start();
							}
							else
							{
								// A start that never succeeded takes its batch back off
								// DownloadsPendingCounter; either way the handler is then told
								// true (start step) with err.
								op.camera.DownloadsPendingCounter -= op.camera.releaseBatchSize;
							}
							if (op.camera.bulbResultHandler != null) uiForm.BeginInvoke(op.camera.bulbResultHandler, true, err);
						}
						catch (Exception msg)
						{
							postTrace(op.camera, "Bulb Start exception", msg);
						}
						finally
						{
							if (err != 0) postTrace(op.camera, String.Format("Bulb Start error '{0}'({1:x})", EDSDK.RawErrorID(err), err), err);
						}
					}
					break;
				case CommandType.bulbEnd:
					// An external bulb is not ended from here; only OnExternalResponse or the
					// timer callback finish it.
					if (owner.useShutterButtonModeBulb)
					{
						// The cast picks the Exception overload of postTrace; a bare null would
						// match both the string and the Exception overload and not compile.
						postTrace(op.camera, "Can't stop external bulb", (Exception)null);
					}
					else
					{
						owner.StopTimer(); // just in case we do this more than once
						if (op.camera.Connected && !op.camera.HasShutdown)
						{
							try
							{
								if (op.UseAutofocus == true)
								{
									err = op.sdk.SendCommand(op.camera.cameraDevice, CommandBulbEnd, 0);
								}
								else
								{
									err = op.sdk.SendCommand(op.camera.cameraDevice, CommandPressShutterButton, ShutterOff);
								}
								if (op.camera.bulbResultHandler != null) uiForm.BeginInvoke(op.camera.bulbResultHandler, false, err);
							}
							catch (Exception msg)
							{
								postTrace(op.camera, "bulbEnd exception", msg);
							}
							finally
							{
								// bulbRunning is cleared whatever happened, and in the else branch
								// even for a disconnected camera; no pulse is needed because the
								// worker running this rechecks the queues on its next loop.
								owner.bulbRunning = false;
								if (err != 0) postTrace(op.camera, "bulbEnd error", err);
							}
						}
						else
						{
							owner.bulbRunning = false;
						}
					}
					break;
				case CommandType.externalBulb:

					if (op.camera.Connected && !op.camera.HasShutdown)
					{
						// bulbMeasuredExecution and fractTimeout start as the requested duration
						// and 128; the start text shows these initial values, and the delegate's
						// out values then replace them for the timer.
						String MeasurementString = null;
						UInt32 bulbMeasuredExecution = op.timeoutMs;
						UInt32 fractTimeout = 128;

						try
						{
							op.camera.lastShotTime = DateTime.Now;
							// A zero duration is raised to 1 ms before it goes to the delegate.
							op.timeoutMs = Math.Max(op.timeoutMs, 1u);

							owner.NewStrValue = String.Format("Ext bulb start duration={0}, timeout={1}", bulbMeasuredExecution, fractTimeout) + Environment.NewLine;
							// GoForIt stays false until OnExternalResponse sees a reply;
							// myCallback uses it to detect that no reply came.
							owner.GoForIt = false;

							// The static UseSecondaryBulbDelegate picks which external handler
							// runs; a handler returns null on success or a failure text, and a
							// missing handler counts as failure.
							if (CameraController.UseSecondaryBulbDelegate)
							{
								if (CameraController.SecondaryExternalBulb != null)
									MeasurementString = CameraController.SecondaryExternalBulb(op.timeoutMs, true, out bulbMeasuredExecution, out fractTimeout);
								else MeasurementString = "External bulb delegate undefined";
							}
							else
							{
								if (CameraController.PrimaryExternalBulb != null)
									MeasurementString = CameraController.PrimaryExternalBulb(op.timeoutMs, true, out bulbMeasuredExecution, out fractTimeout);
								else MeasurementString = "External bulb delegate undefined";
							}

						}
						catch (Exception msg)
						{
							postTrace(op.camera, "externalBulb exception", msg);
						}
						finally
						{
							// The outcome is decided in finally: any non-null string is a failure
							// with a fixed non-zero err, otherwise the bulb is marked running in
							// external mode.
							if (MeasurementString != null)
							{
								err = 8;
								postTrace(op.camera, String.Format("External Bulb error '{0}'", MeasurementString), err);
								op.camera.DownloadsPendingCounter -= op.camera.releaseBatchSize;
							}
							else
							{
								op.camera.bulbEndPending = true;
								owner.camera = op.camera;
								owner.bulbRunning = true;
								owner.useShutterButtonModeBulb = true;
								owner.camera.bulbDefaultDuration = bulbMeasuredExecution;
								// The timer covers the handler's reported duration plus its
								// margin. Example: 5000 and 128 give a 5128 ms timer, after which
								// myCallback treats a still-false GoForIt as no response.
								owner.StartTimer(bulbMeasuredExecution + fractTimeout);

								owner.bulbCheckpoint.Reset();
								owner.bulbCheckpoint.Start();
							}
						}
					}
					break;
				case CommandType.liveViewStart:
					if (op.camera.Connected && !op.camera.HasShutdown)
					{
						try
						{
							// The cast to OptionProperty throws for other property types; that
							// exception is caught and traced.
							optionProperty = (OptionProperty)op.Target;
							op.Target.NewStrValue = EDSDK.EdsEvfOutputDevice.PC.ToString();
							etcResult = op.Target.WriteValue(op.sdk, op.camera.cameraDevice);
							// A non-Ok status becomes an SdkException carrying err, which is still
							// 0 here, so the failure is reported once through the catch and the
							// finally trace stays silent.
							if (etcResult == PropertyStatus.Ok)
							{
								if (op.camera.liveViewHandler != null) uiForm.BeginInvoke(op.camera.liveViewHandler, true, err);
							}
							else
								throw new global::CameraSdk2.SdkException("LiveViewStart", err);
						}
						catch (Exception msg)
						{
							postTrace(op.camera, "liveViewStart exception", msg);
						}
						finally
						{
							if (err != 0) postTrace(op.camera, "liveViewStart error", err);
						}
					}
					break;
				case CommandType.liveViewStop:
					if (op.camera.Connected && !op.camera.HasShutdown)
					{
						try
						{
							optionProperty = (OptionProperty)op.Target;
							// Same as liveViewStart, but selects None as the output device and
							// tells the handler false.
							op.Target.NewStrValue = EDSDK.EdsEvfOutputDevice.None.ToString();
							etcResult = op.Target.WriteValue(op.sdk, op.camera.cameraDevice);
							if (etcResult == PropertyStatus.Ok)
							{
								if (op.camera.liveViewHandler != null) uiForm.BeginInvoke(op.camera.liveViewHandler, false, err);
							}
							else
								throw new global::CameraSdk2.SdkException("LiveViewStop", err);
						}
						catch (Exception msg)
						{
							postTrace(op.camera, "liveViewStop exception", msg);
						}
						finally
						{
							if (err != 0) postTrace(op.camera, "liveViewStop error", err);
						}
					}
					break;
				case CommandType.downloadEvfImage:
					if (op.camera.Connected && !op.camera.HasShutdown)
					{
						// The handler receives whatever DownloadEvfFrame returns.
						item = op.sdk.DownloadEvfFrame(op.camera);
						if (op.camera.evfImageHandler != null) uiForm.BeginInvoke(op.camera.evfImageHandler, item);
					}
					break;
				case CommandType.liveViewDoAf:
					if (op.camera.Connected && !op.camera.HasShutdown)
					{
						try
						{
							err = op.sdk.SendCommand(op.camera.cameraDevice, CommandDoEvfAf, op.intArg);
						}
						catch (Exception msg)
						{
							postTrace(op.camera, "liveViewDoAf exception", msg);
						}
						finally
						{
							if (err != 0) postTrace(op.camera, "liveViewDoAf error", err);
						}
					}
					break;

				case CommandType.liveViewDriveLens:
					if (op.camera.Connected && !op.camera.HasShutdown)
					{
						try
						{
							// timeoutMs holds the repetition count here. A successful step is
							// followed by LiveViewDriveLensSleep; a failed one is skipped without
							// sleeping and its err is zeroed, so only exceptions get reported.
							// Example: 3 repetitions with the second failing give two sleeps and
							// err 0 at the end.
							for (int loop = 0; loop < op.timeoutMs; loop++)
							{
								err = op.sdk.SendCommand(op.camera.cameraDevice, CommandDriveLensEvf, op.intArg);
								if (err == 0)
								{
									System.Threading.Thread.Sleep(op.camera.cameraModel.LiveViewDriveLensSleep);
								}
								else
								{
									err = 0;
								}
							}
						}
						catch (Exception msg)
						{
							postTrace(op.camera, "liveViewDriveLens exception", msg);
						}
						finally
						{
							if (err != 0) postTrace(op.camera, "liveViewDriveLens error", err);
						}
					}
					break;
				case CommandType.liveViewZoom:
					if (op.camera.Connected && !op.camera.HasShutdown)
					{
						try
						{
							err = op.sdk.SetPropertyData(op.camera.cameraDevice, PropIdEvfZoom, 0, sizeof(uint), op.intArg);
						}
						catch (Exception msg)
						{
							postTrace(op.camera, "liveViewZoom exception", msg);
						}
						finally
						{
							if (err != 0) postTrace(op.camera, "liveViewZoom error", err);
						}
					}
					break;
				case CommandType.liveViewZoomPosition:
					if (op.camera.Connected && !op.camera.HasShutdown)
					{
						try
						{
							err = op.sdk.SetPropertyData(op.camera.cameraDevice, PropIdEvfZoomPosition, 0, Marshal.SizeOf(typeof(EDSDK.EdsPoint)), op.zoomPoint);
						}
						catch (Exception msg)
						{
							postTrace(op.camera, "liveViewZoomPosition exception", msg);
						}
						finally
						{
							if (err != 0) postTrace(op.camera, "liveViewZoomPosition error", err);
						}
					}
					break;
				case CommandType.findNewestFile:
					if (op.camera.Connected && !op.camera.HasShutdown)
					{
						try
						{
							// UseAutofocus carries the forceAll flag from FindNewestFile here.
							op.camera.cameraStateHolder.Rescan(op.UseAutofocus);
						}
						catch (Exception msg)
						{
							postTrace(op.camera, "findNewestFile exception", msg);
						}
						finally
						{
							// newestFileHandler runs from finally, so the UI is notified even
							// after a failed rescan.
							if (owner.newestFileHandler != null)
								uiForm.BeginInvoke(owner.newestFileHandler, op.camera);
						}
					}
					break;
				case CommandType.downloadImage:
					if (op.camera.Connected && !op.camera.HasShutdown)
					{
						// Download retry: an item whose Flags equal ErrDeviceBusy is fetched
						// again, up to PropertyRWMaxBusyCountDownload attempts. Example with a
						// limit of 3 and busy every time: attempts 1 and 2 post nothing, attempt 3
						// posts the busy item and the loop ends. A null item, such as after a
						// throw on the first attempt, is posted and ends the loop.
						isBusy = false;
						do
						{
							try
							{
								count++;
								item = op.sdk.DownloadImage(op.pointer, op.camera);
							}
							catch (Exception msg)
							{
								// After a throw, item still holds the previous attempt's result
								// because the failed call assigned nothing; busy statistics are
								// counted only in that case.
								if ((item != null) && item.Flags == ErrDeviceBusy)
								{
									op.camera.cameraModel.modelProfile.stats.AddDownloadBusyRetries(1);
									if (isBusy == false)
									{
										op.camera.cameraModel.modelProfile.stats.AddDownloadBusyEpisodes(1);
									}
									isBusy = true;
								}
								postTrace(op.camera, "Download image error", msg);
							}
							finally
							{
								if ((item != null) && !((item.Flags == ErrDeviceBusy) && (count < op.camera.cameraModel.PropertyRWMaxBusyCountDownload)))
								{
									if (op.camera.imageDownloadedHandler != null)
										uiForm.BeginInvoke(op.camera.imageDownloadedHandler, item);
								}
								if ((item == null) && (op.camera.imageDownloadedHandler != null))
								{
									uiForm.BeginInvoke(op.camera.imageDownloadedHandler, item);
								}
							}
						} while ((item != null) && (item.Flags == ErrDeviceBusy) && (count < op.camera.cameraModel.PropertyRWMaxBusyCountDownload) && op.camera.Connected && !op.camera.HasShutdown);
						try
						{
							op.camera.cameraModel.modelProfile.stats.BusyRetriesDownloadPeak = (int)count;
							// The pointer is released once after all attempts; the return value
							// and any exception are ignored.
							mcrOld = op.sdk.Release(op.pointer);
						}
						catch (Exception)
						{
						}
					}
					break;

				case CommandType.downloadCameraItem:
					if (op.camera.Connected && !op.camera.HasShutdown)
					{
						isBusy = false;
						do
						{
							try
							{
								count++;
								// A zero pointer is looked up by the newest file name, and the
								// result is stored in op.pointer so retries and the final Release
								// use it.
								if (op.pointer == IntPtr.Zero)
								{
									op.pointer = op.camera.cameraStateHolder.FindByName(op.camera.cameraStateHolder.NewestName);
								}
								// If no item is found, the thrown SdkException leaves item null,
								// so the handler gets null and the loop stops.
								if (op.pointer != IntPtr.Zero)
								{
									item = op.sdk.DownloadPreview(op.pointer, op.camera);
								}
								else
									throw new global::CameraSdk2.SdkException("NULL image pointer", err);
							}
							catch (Exception msg)
							{
								if ((item != null) && item.Flags == ErrDeviceBusy)
								{
									op.camera.cameraModel.modelProfile.stats.AddDownloadBusyRetries(1);
									if (isBusy == false)
									{
										op.camera.cameraModel.modelProfile.stats.AddDownloadBusyEpisodes(1);
									}
									isBusy = true;
								}
								postTrace(op.camera, msg.Message, msg);
							}
							finally
							{
								if ((item != null) && !((item.Flags == ErrDeviceBusy) && (count < op.camera.cameraModel.PropertyRWMaxBusyCountDownload)))
								{
									if (op.camera.imageDownloadedHandler != null)
										uiForm.BeginInvoke(op.camera.imageDownloadedHandler, item);
								}
								if ((item == null) && (op.camera.imageDownloadedHandler != null))
								{
									uiForm.BeginInvoke(op.camera.imageDownloadedHandler, item);
								}
							}
						} while ((item != null) && (item.Flags == ErrDeviceBusy) && (count < op.camera.cameraModel.PropertyRWMaxBusyCountDownload) && op.camera.Connected && !op.camera.HasShutdown);
						try
						{
							op.camera.cameraModel.modelProfile.stats.BusyRetriesDownloadPeak = (int)count;
							mcrOld = op.sdk.Release(op.pointer);
						}
						catch (Exception)
						{
						}
					}
					break;

				case CommandType.downloadCameraStorageItem:
					if (op.camera.Connected && !op.camera.HasShutdown)
					{
						isBusy = false;
						do
						{
							try
							{
								count++;
								if (op.pointer == IntPtr.Zero)
								{
									op.pointer = op.camera.cameraStateHolder.FindByName(op.camera.cameraStateHolder.NewestName);
								}
								if (op.pointer != IntPtr.Zero)
								{
									// Same flow as downloadCameraItem, but the raw file is
									// downloaded instead of the preview.
									item = op.sdk.DownloadRawFile(op.pointer, op.camera);
								}
								else
									throw new global::CameraSdk2.SdkException("NULL image pointer", err);
							}
							catch (Exception msg)
							{
								if ((item != null) && item.Flags == ErrDeviceBusy)
								{
									op.camera.cameraModel.modelProfile.stats.AddDownloadBusyRetries(1);
									if (isBusy == false)
									{
										op.camera.cameraModel.modelProfile.stats.AddDownloadBusyEpisodes(1);
									}
									isBusy = true;
								}
								postTrace(op.camera, msg.Message, msg);
							}
							finally
							{
								if ((item != null) && !((item.Flags == ErrDeviceBusy) && (count < op.camera.cameraModel.PropertyRWMaxBusyCountDownload)))
								{
									if (op.camera.imageDownloadedHandler != null)
										uiForm.BeginInvoke(op.camera.imageDownloadedHandler, item);
								}
								if ((item == null) && (op.camera.imageDownloadedHandler != null))
								{
									uiForm.BeginInvoke(op.camera.imageDownloadedHandler, item);
								}
							}
						} while ((item != null) && (item.Flags == ErrDeviceBusy) && (count < op.camera.cameraModel.PropertyRWMaxBusyCountDownload) && op.camera.Connected && !op.camera.HasShutdown);
						try
						{
							op.camera.cameraModel.modelProfile.stats.BusyRetriesDownloadPeak = (int)count;
							mcrOld = op.sdk.Release(op.pointer);
						}
						catch (Exception)
						{
						}
					}
					break;

				// SDK start and stop act on owner.sdk with no camera and no connection check.
				case CommandType.initializeSDK:
					err = owner.sdk.Initialize();
					break;
				case CommandType.terminateSDK:
					owner.sdk.ReleaseSdk();
					break;

				case CommandType.scanForCameras:
					try
					{
						op.sdk.LoadCameraList();
						if (owner.cameraListHandler != null) uiForm.BeginInvoke(owner.cameraListHandler, SdkController.cameraList);
					}
					catch (Exception msg)
					{
						if (owner.connectionErrorHandler != null) uiForm.BeginInvoke(owner.connectionErrorHandler, null, "No cameras detected", msg.Message, msg);
					}
					break;
				case CommandType.connectCamera:
					try
					{
						if (op.sdk.MatchCamera(op.device))
						{
							if (owner.connectHandler != null) uiForm.BeginInvoke(owner.connectHandler, op.sdk, op.device);
						}
					}
					catch (Exception msg)
					{
						if (owner.connectionErrorHandler != null) uiForm.BeginInvoke(owner.connectionErrorHandler, null, String.Format("Can't connect {0}", op.device.Name), msg.Message, msg);
					}
					break;
				case CommandType.disconnectCamera:
					try
					{
						// Disconnect runs without the Connected check.
						op.sdk.ReleaseDevice(op.camera);
						if (owner.disconnectHandler != null) uiForm.BeginInvoke(owner.disconnectHandler, op.camera);
					}
					catch (Exception msg)
					{
						try
						{
							if (owner.connectionErrorHandler != null) uiForm.BeginInvoke(owner.connectionErrorHandler, op.camera, String.Format("Can't disconnect {0}", op.camera.Name), msg.Message, msg);
						}
						catch (Exception)
						{
						}
					}
					break;
				case CommandType.waitForAction:
					// The worker does not wait here; it only forwards count, timeoutMs and extra
					// to waitActionHandler on the UI thread.
					if (owner.waitActionHandler != null)
						uiForm.BeginInvoke(owner.waitActionHandler, op.camera, op.intArg, op.timeoutMs, op.extra);
					break;
				case CommandType.pauseForMilliseconds:
					// Blocks this worker and so delays every later command by intArg ms; zero or a
					// negative value does nothing.
					if (op.intArg > 0) System.Threading.Thread.Sleep(op.intArg);
					break;
				case CommandType.noop:
					break;
				}
			}
			#endregion
			#region errors, communicate with parent to describe progress
			/// <summary>
			/// When err is non-zero, the SDK error name and hex code are appended, e.g. err 255
			/// gives [FF]; the text goes to errorHandler.
			/// </summary>
			private void postTrace(Camera camera, string text, uint err)
			{
				string sErr = "";
				if (err != 0) sErr = String.Format(", SDKError={0} [{1}]", EDSDK.RawErrorID(err), err.ToString("X"));
				if (owner.errorHandler != null) uiForm.BeginInvoke(owner.errorHandler, camera, text, sErr, null);
			}

			/// <summary>
			/// A null exception yields an empty message.
			/// </summary>
			private void postTrace(Camera camera, string text, Exception msg)
			{
				if (owner.errorHandler != null) uiForm.BeginInvoke(owner.errorHandler, camera, text, msg != null ? msg.Message : "", msg);
			}
			/// <summary>
			/// The string overload goes to messageErrorHandler instead; the per-attempt status
			/// messages in the retry loops use it.
			/// </summary>
			private void postTrace(Camera camera, string text, string msg)
			{
				if (owner.messageErrorHandler != null) uiForm.BeginInvoke(owner.messageErrorHandler, camera, text, msg, null);
			}
			#endregion
		}
	}
}
