/*
 * Plays a sound when a touch goes down or up, either a tone (PlayType 0) or a wave file (PlayType
 * 1). EnableBeep sets the timing: 1 plays once on TouchUp, 2 plays once on TouchDown, and 3 starts
 * a held sound on TouchDown and stops it on TouchUp. A single tone runs Console.Beep on another
 * thread through a delegate's BeginInvoke. A held tone starts CBeep.exe from the program's folder
 * and keeps its Process in hProcess until it is killed. Wave files go through winmm PlaySound
 * asynchronously, looping while held.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace TouchSound
{
	public class PlayTouchSound
	{
		/// <summary>
		/// Read only by TouchDown and TouchUp. Values other than 1, 2 and 3 make both do nothing.
		/// </summary>
		private int _EnableBeep;
		private int _BeepFreq;
		private int _BeepDuration;
		/// <summary>
		/// Any value other than 0 or 1 makes Play, Stop, HoldPlay and HoldStop do nothing.
		/// </summary>
		private int _PlayType;
		private string _PlayFile;

		/// <summary>
		/// Set by ThreadTask and play_external_beep. A new start replaces the reference, and
		/// stop_external_beep kills, releases and clears whatever it holds.
		/// </summary>
		private Process hProcess;

		[DllImport("kernel32.dll", EntryPoint = "Beep")]
		static extern bool Beep(uint dwFreq, uint dwDuration);

		[DllImport("winmm.dll", EntryPoint = "PlaySound")]
		static extern bool PlaySound(
			string pszSound,
			int hmod,
			uint fdwSound
		);


		public PlayTouchSound ()
		{
			_PlayType = 0;
			_PlayFile = "";
			_EnableBeep = 0;
			_BeepDuration = 0;
			_BeepFreq = 0;
		}

		/// <summary>
		/// Stops every kind of sound when the object is collected, whatever PlayType is set.
		/// </summary>
		~PlayTouchSound()
		{
			stop_beep ();
			stop_external_beep ();
			stop_soundfile ();
		}

		public int	EnableBeep {
			set { _EnableBeep = value; }
			get { return _EnableBeep;  }
		}

		public int	BeepFreq {
			set { _BeepFreq = value; }
			get { return _BeepFreq;  }
		}

		public int	BeepDuration {
			set { _BeepDuration = value; }
			get { return _BeepDuration;  }
		}

		public int	PlayType {
			set { _PlayType = value; }
			get { return _PlayType;  }
		}

		public string	PlayFile {
			set { _PlayFile = value; }
			get { return _PlayFile;  }
		}


		private delegate void MethodDelegate();
		/// <summary>
		/// Console.Beep blocks for the whole duration, which is why play_beep calls it through
		/// BeginInvoke. Exceptions, such as a frequency outside Console.Beep's 37–32767 range, are
		/// only traced.
		/// </summary>
		private void _BeepMethod()
		{
			try {
				Console.Beep (_BeepFreq, _BeepDuration);
			} catch {
				Trace.WriteLine("CATCH: TouchSound::_BeepMethod()");
			}
			
		}

		private void ThreadTask()
		{
			try {
				Trace.WriteLine ("DEBUG: ***************************************************");
				Trace.WriteLine ("DEBUG: TouchSound::ThreadTask()");
				Trace.WriteLine ("DEBUG: ***************************************************");
				// The folder of the running executable, taken from the first command-line
				// argument. CBeep.exe gets frequency and duration as two arguments, so BeepFreq
				// 2000 and BeepDuration 100 give "2000 100".
				string	curpath = Path.GetDirectoryName(System.Environment.GetCommandLineArgs()[0]);
				Trace.WriteLine("DEBUG: TouchSound::ThreadTask() path=[" + curpath + "]");
				hProcess = Process.Start(curpath + "\\CBeep.exe", _BeepFreq.ToString() + " " + _BeepDuration.ToString());
				if(hProcess == null) {
					Trace.WriteLine("TRACE: TouchSound::ThreadTask() hProcess=null");
				}
			} catch {
				Trace.WriteLine("CATCH: TouchSound::ThreadTask()");
			}
		}


		private void play_beep()
		{
			try {
				MethodDelegate dele = new MethodDelegate( _BeepMethod );
				dele.BeginInvoke(null,null);
			} catch {
				Trace.WriteLine("CATCH: TouchSound::play_beep()");
			}
		}
		private void stop_beep()
		{
		}


		private void play_external_beep()
		{
			try {
				Trace.WriteLine ("DEBUG: ***************************************************");
				Trace.WriteLine ("DEBUG: TouchSound::play_external_beep()");
				Trace.WriteLine ("DEBUG: ***************************************************");
				string	curpath = Path.GetDirectoryName(System.Environment.GetCommandLineArgs()[0]);
				Trace.WriteLine("DEBUG: TouchSound::play_external_beep() path=[" + curpath + "]");
				// Puts 0x10000000-1 where ThreadTask puts the duration, so the tone does not end
				// on its own; the held sound ends when stop_external_beep kills the process.
				hProcess = Process.Start(curpath + "\\CBeep.exe", _BeepFreq.ToString() + " " + (0x10000000-1));
				if(hProcess == null) {
					Trace.WriteLine("TRACE: TouchSound::play_external_beep() hProcess=null");
				}
			} catch {
				Trace.WriteLine("CATCH: TouchSound::play_external_beep()");
			}
		}

		private void stop_external_beep()
		{
			try {
				if(hProcess != null) {
					Trace.WriteLine ("DEBUG: ***************************************************");
					Trace.WriteLine ("DEBUG: TouchSound::stop_external_beep()");
					Trace.WriteLine ("DEBUG: ***************************************************");
					// Kills the process only if it is still running, then releases the handle and
					// clears the field so a second call does nothing.
					if(!hProcess.HasExited) { hProcess.Kill(); }
					hProcess.Close();
					hProcess.Dispose();
					hProcess = null;
				}
			} catch {
				Trace.WriteLine("CATCH: TouchSound::stop_external_beep()");
			}
		}


		private void play_soundfile()
		{
			try {
				Trace.WriteLine ("DEBUG: ***************************************************");
				Trace.WriteLine ("DEBUG: TouchSound::play_soundfile()");
				Trace.WriteLine ("DEBUG: ***************************************************");
				// Flag 0x0001 is SND_ASYNC, so the call returns at once while the file plays.
				PlaySound ( _PlayFile , 0, (uint)0x00000001 );
			} catch {
				Trace.WriteLine("CATCH: TouchSound::play_soundfile()");
			}
		}

		private void play_loop_soundfile()
		{
			try {
				Trace.WriteLine ("DEBUG: ***************************************************");
				Trace.WriteLine ("DEBUG: TouchSound::play_loop_soundfile()");
				Trace.WriteLine ("DEBUG: ***************************************************");
				// SND_ASYNC combined with SND_LOOP (0x0008) repeats the file until stop_soundfile
				// is called.
				PlaySound ( _PlayFile , 0, (uint)0x00000001 | (uint)0x00000008 );
			} catch {
				Trace.WriteLine("CATCH: TouchSound::play_loop_soundfile()");
			}
		}

		private void stop_soundfile()
		{
			try {
				Trace.WriteLine ("DEBUG: ***************************************************");
				Trace.WriteLine ("DEBUG: TouchSound::stop_soundfile()");
				Trace.WriteLine ("DEBUG: ***************************************************");
				// A null sound name stops whatever PlaySound is currently playing.
				PlaySound (null, 0, (uint)0x00000000 );
			} catch {
				Trace.WriteLine("CATCH: TouchSound::stop_soundfile()");
			}
		}


		private void Play()
		{
			switch (_PlayType)
			{
				case 0:
					play_beep();
					break;
				case 1:
					play_soundfile();
					break;
			default:
				break;
			}
		}

		private void Stop()
		{
			switch (_PlayType)
			{
				case 0:
					stop_beep();
					break;
				case 1:
					stop_soundfile();
					break;
			default:
				break;
			}
		}


		/// <summary>
		/// Held variants: an external CBeep process for a tone, and a looping file for PlayType 1.
		/// </summary>
		private void HoldPlay()
		{
			switch (_PlayType)
			{
				case 0:
					play_external_beep();
					break;
				case 1:
					play_loop_soundfile();
					break;
			default:
				break;
			}
		}

		private void HoldStop()
		{
			switch (_PlayType)
			{
				case 0:
					stop_external_beep();
					break;
				case 1:
					stop_soundfile();
					break;
			default:
				break;
			}
		}


		/// <summary>
		/// Stopping all three kinds first keeps a held tone or looping file from an earlier touch
		/// from playing on under the new one.
		/// </summary>
		public void TouchDown()
		{
			// Stop previous action
			stop_beep();
			stop_external_beep();
			stop_soundfile();

			// Start
			switch (_EnableBeep)
			{
				case 0:
					break;
				case 1:
					break;
				case 2:
					Play();
					break;
				case 3:
					HoldPlay();
					break;
			default:
				break;
			}
		}

		/// <summary>
		/// With EnableBeep 3 it stops only the held kind matching the current PlayType. With 1 it
		/// plays a single sound on release.
		/// </summary>
		public void TouchUp()
		{
			switch (_EnableBeep)
			{
				case 0:
					break;
				case 1:
					Play();
					break;
				case 2:
					break;
				case 3:
					HoldStop();
					break;
			default:
				break;
			}
		}

		/// <summary>
		/// Stops all three kinds whatever PlayType and EnableBeep are set to.
		/// </summary>
		public void Finish()
		{
			stop_beep();
			stop_external_beep();
			stop_soundfile();
		}

	}
}
