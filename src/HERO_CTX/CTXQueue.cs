/*
 * Keeps an ordered list of dispensed formulas waiting to be mixed, fed mainly by .cqi INI files
 * dropped into the CTX queue folder. A FileSystemWatcher on that folder hands each created,
 * changed or renamed file to ManageINIFormulaFile, which parses the CTX section into a
 * CTXDispensedFormulaInformation, passes it to ManageNewDispensingFormulaInformation and deletes
 * the file. That method either updates the last queued element when the formula equals it, or
 * wraps the formula in a new CTXQueueElement for Enqueue. Enqueue matches an agitation program
 * from the parent's ProgramList or drops excluded formulas. Every add, removal and modification
 * raises ElementGenericChanged plus a specific event.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Threading;
using System.IO;

using System.Runtime.CompilerServices;

using HERO_Utilities;
using Statics = HERO_Utilities.Statics;

namespace HERO_CTX
{
	/// <summary>
	/// One queued formula with its mixing progress and the index of the agitation program chosen
	/// for it; -1 means none has been found yet.
	/// </summary>
	public class CTXQueueElement
	{
		private bool _ProgramSentToCTX = false;
		private int _DispensedCans = 0;
		private int _AgitationProgramIndex = -1;
		private bool _IgnoreWash = false;
		private CTXDispensedFormulaInformation _Formula = new CTXDispensedFormulaInformation();
		private DateTime _CreationDateTime = DateTime.Now;

		public CTXQueueElement()
		{
		}

		public bool AgitationProgramDetected
		{
			get
			{
				// The index is -1 from construction, meaning no program. Enqueue uses this to skip
				// the program search for elements that already have one.
				return (_AgitationProgramIndex >= 0);
			}
		}

		public int AgitationProgramIndex
		{
			get
			{
				return _AgitationProgramIndex;
			}
			set
			{
				_AgitationProgramIndex = value;
			}
		}

		public bool ProgramSentToCTX
		{
			get
			{
				return _ProgramSentToCTX;
			}
			set
			{
				_ProgramSentToCTX = value;
			}
		}

		public bool IgnoreWash
		{
			get
			{
				return _IgnoreWash;
			}
			set
			{
				_IgnoreWash = value;
			}
		}

		public CTXDispensedFormulaInformation Formula
		{
			get
			{
				return _Formula;
			}
			set
			{
				_Formula = value;
			}
		}

		public DateTime CreationDateTime
		{
			get
			{
				return _CreationDateTime;
			}
			set
			{
				_CreationDateTime = value;
			}
		}

		private int _MixedCans = 0;
		public int MixedCans
		{
			get
			{
				return _MixedCans;
			}
			set
			{
				_MixedCans = value;
			}
		}

		/// <summary>
		/// Derived from DispensedCans and MixedCans, so it is left out of XML serialization while
		/// both of its sources are kept.
		/// </summary>
		[XmlIgnore]
		public int CansToMix
		{
			get
			{
				try
				{
					int myRV = 0;
					// Example: 5 dispensed and 2 mixed give 3; 2 dispensed and 5 mixed give -3,
					// which is clamped to 0.
					myRV = _Formula.DispensedCans - _MixedCans;
					if (myRV < 0)
					{
						myRV = 0;
					}
					return myRV;
				}
				catch (Exception Ex)
				{
					throw Ex;
				}
			}
			set
			{
				try
				{
					// Setting the remaining count back-computes MixedCans. With 5 dispensed, a
					// value of 3 stores 2, while a value of 8 gives -3 and stores 0.
					_MixedCans = _Formula.DispensedCans - value;
					if (_MixedCans < 0)
					{
						_MixedCans = 0;
					}
				}
				catch (Exception Ex)
				{
					throw Ex;
				}
			}
		}

		public int FindAgitationProgram(CTXAgitationProgramList pAgitationProgramList)
		{
			try
			{
				// Stores whatever index IndexOfFirstMatched returns, so AgitationProgramDetected
				// reflects the match result afterwards.
				_AgitationProgramIndex = pAgitationProgramList.IndexOfFirstMatched(_Formula);
				return _AgitationProgramIndex;
			}
			catch (Exception Ex)
			{
				throw Ex;
			}
		}
	}


	/// <summary>
	/// Queue built on List, so the head is index 0 and new elements go at the end.
	/// </summary>
	public class CTXQueue : List<CTXQueueElement>
	{
		/// <summary>
		/// Guards adds, removals and last-element updates between watcher threads and callers.
		/// Event handlers raised inside these blocks run while it is held.
		/// </summary>
		private object _LockObj = new object();
		private FileSystemWatcher _FSW;
		private CTXManager _Parent = null;
		// The file being read: only its own events are skipped meanwhile; other files wait their turn.
		private string _INIFileReading = "";

		public CTXQueue()
		{
			OnInitialize();
		}

		public CTXQueue(CTXManager pParent) : this()
		{
			_Parent = pParent;
		}

		/// <summary>
		/// Creates the queue folder if needed and wires the watcher. EnableRaisingEvents stays at
		/// its false default until AutoSyncWithTintWiseEnable turns it on.
		/// </summary>
		protected virtual void OnInitialize()
		{
			try
			{
				string myQueueFolderSubPath = Statics.HEROPath.CTXQueueDataPath;
				if (!Directory.Exists(myQueueFolderSubPath))
				{
					Directory.CreateDirectory(myQueueFolderSubPath);
				}

				_FSW = new FileSystemWatcher(myQueueFolderSubPath, "*.cqi");
				_FSW.Changed += new FileSystemEventHandler(_FSW_Changed);
				_FSW.Created += new FileSystemEventHandler(_FSW_Created);
				_FSW.Deleted += new FileSystemEventHandler(_FSW_Deleted);
				_FSW.Renamed += new RenamedEventHandler(_FSW_Renamed);
			}
			catch (Exception Ex)
			{
				throw Ex;
			}

		}

		public CTXAgitationProgramList ProgramList
		{
			get
			{
				try
				{
					CTXAgitationProgramList myProgramList = null;
					// Null when the queue was built without a parent.
					if (_Parent != null)
					{
						myProgramList = _Parent.ProgramList;
					}

					return myProgramList;
				}
				catch (Exception Ex)
				{
					throw Ex;
				}
			}
		}


		public CTXQueueElement CurrentQueueElement
		{
			get
			{
				try
				{
					CTXQueueElement myCurrentElement = null;
					// Returns null rather than throwing when the queue is empty.
					if (Count > 0)
					{
						myCurrentElement = base[0];
					}
					return myCurrentElement;
				}
				catch (Exception Ex)
				{
					throw Ex;
				}
			}
		}
		/// <summary>
		/// Turns the folder watcher on or off; while it is off, new .cqi files are left in the
		/// folder and not read.
		/// </summary>
		public bool AutoSyncWithTintWiseEnable
		{
			get
			{
				return _FSW.EnableRaisingEvents;
			}
			set
			{
				_FSW.EnableRaisingEvents = value;
			}
		}

		public void Enqueue(CTXQueueElement pNewElement)
		{
			try
			{
				bool myAdd = false;
				// An element that already carries a program is added without checking the
				// exclusion list.
				if (pNewElement.AgitationProgramDetected)
				{
					myAdd = true;
				}
				else
				{
					// An excluded formula is reported through ElementExcluded and is never added.
					if (ProgramList.ExcludedAssociationList.IsMatched(pNewElement.Formula))
					{
						myAdd = false;
						OnElementExcluded(new CTXQueueElementExcludedEventArgs(pNewElement));
					}
					else
					{
						// The element is added even when no program matches;
						// AgitationProgramDetected then tells the difference.
						pNewElement.FindAgitationProgram(ProgramList);
						myAdd = true;
					}
				}

				if (myAdd)
				{
					CTXQueueElementAddingEventArgs myEventArgs = new CTXQueueElementAddingEventArgs(pNewElement);
					OnElementAdding(myEventArgs);

					// A handler that sets Handled takes over the element and stops it being added
					// here.
					if (!(myEventArgs.Handled))
					{
						lock (_LockObj)
						{
							Add(pNewElement);
							// Count - 1 is the new element's index, read while the lock is still
							// held.
							OnElementGenericChanged(new CTXQueueElementGenericChangedEventArgs(E_CTXQueueElementChangedTypes.Added, pNewElement, Count - 1));
						}
					}
				}
			}
			catch (Exception Ex)
			{
				throw Ex;
			}
		}

		public CTXQueueElement Dequeue()
		{
			try
			{
				CTXQueueElement myRV = null;
				lock (_LockObj)
				{
					// On an empty queue the list indexer throws, and the exception is rethrown to
					// the caller.
					myRV = base[0];
					RemoveAt(0);
					// Removed elements are reported with index -1 because they no longer have a
					// position.
					OnElementGenericChanged(new CTXQueueElementGenericChangedEventArgs(E_CTXQueueElementChangedTypes.Removed, myRV, -1));
				}
				return myRV;
			}
			catch (Exception Ex)
			{
				throw Ex;
			}
		}

		/// <summary>
		/// For callers that change an element in place; raises Modified for the element now at
		/// pIndex.
		/// </summary>
		public void QueueWasModified(int pIndex)
		{
			try
			{
                CTXQueueElementGenericChangedEventArgs myEA = new CTXQueueElementGenericChangedEventArgs(E_CTXQueueElementChangedTypes.Modified, this[pIndex], pIndex);
				OnElementGenericChanged(myEA);
			}
			catch (Exception Ex)
			{
				throw Ex;
			}
		}

		private void _FSW_Deleted(object sender, FileSystemEventArgs e)
		{
		}

		private void _FSW_Created(object sender, FileSystemEventArgs e)
		{
			// Events for the file currently being parsed are skipped, since reading and deleting
			// it can raise more events for the same path.
			if (e.FullPath != _INIFileReading)
			{
				ManageINIFormulaFile(e.FullPath);
			}
		}

		private void _FSW_Changed(object sender, FileSystemEventArgs e)
		{
			if ((e.FullPath != _INIFileReading) && (e.ChangeType != WatcherChangeTypes.Deleted))
			{
				ManageINIFormulaFile(e.FullPath);
			}
		}

		private void _FSW_Renamed(object sender, RenamedEventArgs e)
		{
			if (e.FullPath != _INIFileReading)
			{
				ManageINIFormulaFile(e.FullPath);
			}
		}

		/// <summary>
		/// Synchronized locks on the instance, so watcher callbacks arriving on different threads
		/// parse files one at a time.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private bool ManageINIFormulaFile(string pFileCompletePath)
		{
			_INIFileReading = pFileCompletePath;
			bool myRV = false;
			try
			{
				// Short pause to give the writer time to finish the file before it is read.
				Thread.Sleep(150);
				if (File.Exists(pFileCompletePath))
				{

					CTXDispensedFormulaInformation myNewFormula = new CTXDispensedFormulaInformation();
					myNewFormula.Selection1 = Statics.INIFile.ReadINIValue(pFileCompletePath, "CTX", "Selection1", "").Trim();
					myNewFormula.Selection2 = Statics.INIFile.ReadINIValue(pFileCompletePath, "CTX", "Selection2", "").Trim();
					myNewFormula.BaseCode = Statics.INIFile.ReadINIValue(pFileCompletePath, "CTX", "BaseCode", "").Trim();
					// Commas become dots before parsing with the shared number format, so "1,5"
					// and "1.5" both give 1.5. A value that still fails to parse lands in the
					// catch, which returns false and leaves the file undeleted.
					myNewFormula.BaseMl = double.Parse(Statics.INIFile.ReadINIValue(pFileCompletePath, "CTX", "BaseMl", "0").Replace(',', '.'), Statics.StringConversions.NFI);
					myNewFormula.ColorantsMl = double.Parse(Statics.INIFile.ReadINIValue(pFileCompletePath, "CTX", "ColorantsMl", "0").Replace(',', '.'), Statics.StringConversions.NFI);
					myNewFormula.CanCode = Statics.INIFile.ReadINIValue(pFileCompletePath, "CTX", "CanCode", "").Trim();
					myNewFormula.CanCapacity = double.Parse(Statics.INIFile.ReadINIValue(pFileCompletePath, "CTX", "CanCapacity", "0").Replace(',', '.'), Statics.StringConversions.NFI);
					myNewFormula.FormulaKey = Statics.INIFile.ReadINIValue(pFileCompletePath, "CTX", "FormulaKey", "").Trim();
					myNewFormula.DispensedCans = int.Parse(Statics.INIFile.ReadINIValue(pFileCompletePath, "CTX", "DispensedCans", "0").Replace(',', '.'), Statics.StringConversions.NFI);
					myNewFormula.CreationOADateTime = double.Parse(Statics.INIFile.ReadINIValue(pFileCompletePath, "CTX", "CreationOADateTime", "0").Replace(',', '.'), Statics.StringConversions.NFI);
					myNewFormula.TotalCans = int.Parse(Statics.INIFile.ReadINIValue(pFileCompletePath, "CTX", "TotalCans", "0").Replace(',', '.'), Statics.StringConversions.NFI);

					myRV = ManageNewDispensingFormulaInformation(myNewFormula);

					// Deleted after being handled, whether or not the formula was accepted.
					TryToKill(pFileCompletePath);
				}
			}
			catch
			{
				myRV = false;
			}

			// Cleared after success or failure, so later events for this path are handled again.
			_INIFileReading = "";
			return myRV;
		}

		public bool ManageNewDispensingFormulaInformation(CTXDispensedFormulaInformation myInfo)
		{
			bool myRV = false;
			try
			{
				// Formulas without a positive TotalCans and a positive CreationOADateTime are
				// ignored, and the method returns false.
				if ((myInfo.TotalCans > 0) &&
					(myInfo.CreationOADateTime > 0))
				{
					bool myLast = false;
					lock (_LockObj)
					{
						// If the newest element's formula is Equal to the incoming one, that
						// element is updated in place instead of being queued again, so a
						// rewritten file refreshes its entry.
						if ((this.Count > 0) &&
							(base[Count - 1].Formula.Equals(myInfo)))
						{
							myLast = true;
						}

						if (myLast)
						{
                            CTXQueueElement myModifiedElement = base[Count - 1];
                            myModifiedElement.Formula = myInfo;
							OnElementGenericChanged(new CTXQueueElementGenericChangedEventArgs(E_CTXQueueElementChangedTypes.Modified, myModifiedElement, Count - 1));
						}
					}

					if (!myLast)
					{
						CTXQueueElement myEl = new CTXQueueElement();
						myEl.Formula = myInfo;
						// Enqueue is called outside the lock because it takes the lock itself.
						// True is returned even if Enqueue excludes the element.
						this.Enqueue(myEl);
					}

					myRV = true;
				}
			}
			catch
			{
				myRV = false;
			}

			return myRV;
		}


		/// <summary>
		/// Tries to delete the file until up to five attempts have failed, waiting 5, 10, 15, 20
		/// and 25 ms after successive failures; all errors are swallowed.
		/// </summary>
		public void TryToKill(string pFilePath)
		{
			try
			{
				int myNumTry = 0;
				while (File.Exists(pFilePath) && (myNumTry < 5))
				{
					try
					{
						File.Delete(pFilePath);
					}
					catch
					{
						myNumTry++;
						Thread.Sleep(myNumTry * 5);
					}
				}
			}
			catch
			{
			}
		}


		#region EVENT_DEFINITIONS
		public event CTXQueueElementGenericChangedEventHendler ElementGenericChanged;
		public event CTXQueueElementGenericChangedEventHendler ElementAdded;
		public event CTXQueueElementGenericChangedEventHendler ElementRemoved;
		public event CTXQueueElementGenericChangedEventHendler ElementModified;

		public event CTXQueueElementAddingEventHendler ElementAdding;

		public event CTXQueueElementExcludedEventHendler ElementExcluded;

		/// <summary>
		/// The generic event is raised first, then the one that matches ChangedType.
		/// </summary>
		protected virtual void OnElementGenericChanged(CTXQueueElementGenericChangedEventArgs e)
		{
			try
			{
				if (ElementGenericChanged != null)
				{
					ElementGenericChanged(this, e);
				}

				switch (e.ChangedType)
				{
					case E_CTXQueueElementChangedTypes.Added:
						if (ElementAdded != null)
						{
							ElementAdded(this, e);
						}
						break;
					case E_CTXQueueElementChangedTypes.Modified:
						if (ElementModified != null)
						{
							ElementModified(this, e);
						}
						break;
					case E_CTXQueueElementChangedTypes.Removed:
						if (ElementRemoved != null)
						{
							ElementRemoved(this, e);
						}
						break;
				}
			}
			catch (Exception Ex)
			{
				throw Ex;
			}
		}

		protected virtual void OnElementAdding(CTXQueueElementAddingEventArgs e)
		{
			try
			{
				if (ElementAdding != null)
				{
					ElementAdding(this, e);
				}
			}
			catch (Exception Ex)
			{
				throw Ex;
			}
		}

		protected virtual void OnElementExcluded(CTXQueueElementExcludedEventArgs e)
		{
			try
			{
				if (ElementExcluded != null)
				{
					ElementExcluded(this, e);
				}
			}
			catch (Exception Ex)
			{
				throw Ex;
			}
		}

		#endregion EVENT_DEFINITIONS
	}
}
