/*
 * Exposes the manual-mode command flags and manual speed and position settings of a CTXDrv parent
 * as properties. Each flag setter changes a bit in the parent's shared Commands word and, with
 * auto-send on, pushes the whole word through the parent's WriteCommandsOnPLC. Each setting setter
 * changes a local settings object and pushes all of it through
 * BoardCmdDrv.WriteManualCommandsSettings. Writes happen only while the parent is in Manual mode,
 * which IsParentOk checks on each call. GetSettingsFromPLC replaces the local settings with those
 * read from the board; until it succeeds, the properties report the defaults of a new settings
 * object.
 */
using System;

using HERO_VirtualDrv;


namespace HERO_CTX
{
	public class CTXManualCommands
	{
		/// <summary>
		/// Owner driver: its Mode gates every write, and its Commands word holds the flags read and
		/// written here.
		/// </summary>
		private CTXDrv _Parent;
		/// <summary>
		/// Local copy of the manual settings. Setters change it even outside Manual mode, and the
		/// whole object is sent on each write.
		/// </summary>
		private CTXWriteManualCommandsSettingsArgs _ManualCommandsSettings
			= new CTXWriteManualCommandsSettingsArgs();

		/// <summary>
		/// Initialised true and not changed in this class, so each setter sends its change straight
		/// away.
		/// </summary>
		private bool _AutoSend = true;

		public CTXManualCommands(CTXDrv pParent)
		{
			_Parent = pParent;
		}

		public bool ManualCmdMotorRotation
		{
			get
			{
                // The getter needs only a parent, not Manual mode, so it reports the flag in any
                // mode; with no parent it returns false without touching CTXCommands.
                return 
					(_Parent != null) &&
					CTXCommands.GetFlag(E_CTXCommandFlag.ManualCmdMotorRotation);
			}
			set
			{
				// Outside Manual mode the set is ignored entirely: the flag is not changed locally
				// and nothing is sent.
				if (IsParentOk())
				{
                    CTXCommands.SetFlag(E_CTXCommandFlag.ManualCmdMotorRotation, value);
					
					if (_AutoSend)
					{
						// The result is not checked, so a failed write leaves the flag changed in
						// Commands but not on the PLC.
						WriteCommandOnPLC();
					}
				}
			}
		}

		public bool ManualCmdShaftUpPosition
		{
			get
			{
				return 
					(_Parent != null) &&
					CTXCommands.GetFlag(E_CTXCommandFlag.ManualCmdShaftUpPosition);
			}

			set
			{
				if (IsParentOk())
				{
					// Up and down are kept exclusive: raising one clears the other first, so one
					// write sends both bits together. Lowering a flag leaves its partner as it
					// was.
					if (value)
					{
						CTXCommands.SetFlag(E_CTXCommandFlag.ManualCmdShaftDownPosition, false);
					}

					CTXCommands.SetFlag(E_CTXCommandFlag.ManualCmdShaftUpPosition, value);

					if (_AutoSend)
					{
						WriteCommandOnPLC();
					}
				}
			}
		}

		public bool ManualCmdShaftDownPosition
		{
			get
			{
				return 
					(_Parent != null) && 
					CTXCommands.GetFlag(E_CTXCommandFlag.ManualCmdShaftDownPosition);
			}
			set
			{
				if (IsParentOk())
				{
					if (value)
					{
						CTXCommands.SetFlag(E_CTXCommandFlag.ManualCmdShaftUpPosition, false);
					}

					CTXCommands.SetFlag(E_CTXCommandFlag.ManualCmdShaftDownPosition, value);

					if (_AutoSend)
					{
						WriteCommandOnPLC();
					}
				}
			}
		}

		public bool ManualCmdShaftAgitationPosition
		{
			get
			{
				return 
					(_Parent != null) &&  
					CTXCommands.GetFlag(E_CTXCommandFlag.ManualCmdShaftAgitationPosition);
			}
			set
			{
				if (IsParentOk())
				{
					// Agitation and wash positions form a second exclusive pair, handled the same
					// way as up and down.
					if (value)
					{
						CTXCommands.SetFlag(E_CTXCommandFlag.ManualCmdShaftWashPosition, false);
					}

					CTXCommands.SetFlag(E_CTXCommandFlag.ManualCmdShaftAgitationPosition, value);

					if (_AutoSend)
					{
						WriteCommandOnPLC();
					}
				}
			}
		}

		public bool ManualCmdShaftWashPosition
		{
			get
			{
				return 
					(_Parent != null) &&  
					CTXCommands.GetFlag(E_CTXCommandFlag.ManualCmdShaftWashPosition);
			}
			set
			{
				if (IsParentOk())
				{
					if (value)
					{
						CTXCommands.SetFlag(E_CTXCommandFlag.ManualCmdShaftAgitationPosition, false);
					}

					CTXCommands.SetFlag(E_CTXCommandFlag.ManualCmdShaftWashPosition, value);

					if (_AutoSend)
					{
						WriteCommandOnPLC();
					}
				}
			}
		}

		public bool ManualCmdWashPump
		{
			get
			{
				return 
					(_Parent != null) &&  
					CTXCommands.GetFlag(E_CTXCommandFlag.ManualCmdWashPump);
			}
			set
			{
				if (IsParentOk())
				{
					CTXCommands.SetFlag(E_CTXCommandFlag.ManualCmdWashPump, value);

					if (_AutoSend)
					{
						WriteCommandOnPLC();
					}
				}
			}
		}

		public bool ManualCmdLights
		{
			get
			{
				return 
					(_Parent != null) && 
					CTXCommands.GetFlag(E_CTXCommandFlag.ManualCmdLights);
			}
			set
			{
				if (IsParentOk())
				{
					CTXCommands.SetFlag(E_CTXCommandFlag.ManualCmdLights, value);

					if (_AutoSend)
					{
						WriteCommandOnPLC();
					}
				}
			}
		}

        public bool ManualCmdVibration
        {
            get
            {
                return
                    (_Parent != null) &&
                    CTXCommands.GetFlag(E_CTXCommandFlag.ManualCmdVibrator);
            }
            set
            {
                if (IsParentOk())
                {
                    CTXCommands.SetFlag(E_CTXCommandFlag.ManualCmdVibrator, value);

                    if (_AutoSend)
                    {
                        WriteCommandOnPLC();
                    }
                }
            }
        }

        public bool ManualCmdGoVerticalPosition
        {
            get
            {
                return
                    (_Parent != null) &&
                    CTXCommands.GetFlag(E_CTXCommandFlag.ManualCmdGoVerticalPosition);
            }
            set
            {
                if (IsParentOk())
                {
                    CTXCommands.SetFlag(E_CTXCommandFlag.ManualCmdGoVerticalPosition, value);

                    if (_AutoSend)
                    {
                        WriteCommandOnPLC();
                    }
                }
            }
        }

		#region SETTINGS
		public double ManualRotationSpeedPerc
		{
			get
			{
				return
					_ManualCommandsSettings.RotationSpeedPerc;
			}
			set
			{
				// Stored before the mode check inside WriteSettingsOnPLC, so outside Manual mode
				// the value is kept here and reaches the PLC only with a later successful write.
				_ManualCommandsSettings.RotationSpeedPerc = value;
				if (_AutoSend)
				{
					WriteSettingsOnPLC();
				}
			}
		}

		public int ManualRotationSpeed
		{
			get
			{
				return
					_ManualCommandsSettings.RotationSpeed;
			}
			set
			{
				_ManualCommandsSettings.RotationSpeed = value;
				if (_AutoSend)
				{
					WriteSettingsOnPLC();
				}
			}
		}

		public double ManualShaftSpeedPerc
		{
			get
			{
				return
					_ManualCommandsSettings.ShaftSpeedPerc;
			}
			set
			{
				_ManualCommandsSettings.ShaftSpeedPerc = value;
				if (_AutoSend)
				{
					WriteSettingsOnPLC();
				}
			}
		}

		public int ManualShaftSpeed
		{
			get
			{
				return
					_ManualCommandsSettings.ShaftSpeed;
			}
			set
			{
				_ManualCommandsSettings.ShaftSpeed = value;
				if (_AutoSend)
				{
					WriteSettingsOnPLC();
				}
			}
		}

		public int ManualVerticalPositionSetPoint
		{
			get
			{
				return
					_ManualCommandsSettings.VerticalPositionSetPoint;
			}
			set
			{
				_ManualCommandsSettings.VerticalPositionSetPoint = value;
				if (_AutoSend)
				{
					WriteSettingsOnPLC();
				}
			}
		}
		#endregion SETTINGS

		#region FUNCTIONS
		/// <summary>
		/// Sends the parent's full Commands word. Returns false when not in Manual mode, when the
		/// parent reports failure, or on any exception.
		/// </summary>
		public bool WriteCommandOnPLC()
		{
			bool myRV = false;
			try
			{
				if (IsParentOk())
				{
					myRV = _Parent.WriteCommandsOnPLC();
				}
			}
			catch
			{
				myRV = false;
			}
			return myRV;
		}

		public bool WriteSettingsOnPLC()
		{
			bool myRV = false;
			try
			{
				if (IsParentOk())
				{
					// True only when the board answers E_MessageResult.OK.
					myRV = 
						(
							(
								_Parent.BoardCmdDrv.WriteManualCommandsSettings(_ManualCommandsSettings)
							).eResult == E_MessageResult.OK
						);
				}
			}
			catch
			{
				myRV = false;
			}
			return myRV;
		}

		public bool GetSettingsFromPLC()
		{
			bool myRV = false;
			try
			{
				if (IsParentOk())
				{
					CTXGetManualCommandsSettingsResult myRes = _Parent.BoardCmdDrv.GetManualCommandsSettings();
					if (myRes.eResult == E_MessageResult.OK)
					{
						// A new settings object is built from the reply only on OK; on failure or
						// exception the previous local values stay.
						_ManualCommandsSettings = new CTXWriteManualCommandsSettingsArgs(myRes);
						myRV = true;
					}
				}
			}
			catch
			{
				myRV = false;
			}
			return myRV;
		}

		#endregion FUNCTIONS

		/// <summary>
		/// True only when a parent exists and its Mode is Manual; any exception while reading Mode
		/// gives false.
		/// </summary>
		public bool IsParentOk()
		{
			bool myRV = false;
			try
			{
				if (_Parent != null)
				{
					return (_Parent.Mode == E_CTXMode.Manual);
				}
			}
			catch
			{
				myRV = false;
			}
			return myRV;
		}

		public CTXWriteCommandsWordArgs CTXCommands
		{
			get
			{
				try
				{
					// With no parent this throws; the flag getters avoid that by checking _Parent
					// first.
					return _Parent.Commands;
				}
				catch (Exception Ex)
				{
					throw Ex;
				}
			}
		}
	}
}
