using System;
using System.Runtime.InteropServices;

namespace OBNELIN.SPICE1
{
	/// <summary>
    /// C# wrapper for SP-ICE.dll functions. Compatible with XY2-100 Enhanced mode.
	/// </summary>
	public static class Api
	{
		/// <summary>
		/// Get_Last_Error_Code.
		/// </summary>
        [DllImport("SP-ICE.dll")]
		public static extern int Get_Last_Error_Code();

        /// <summary>
        /// Get_Error_Message.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern IntPtr Get_Error_Message(int iErrorCode);

        /// <summary>
        /// Get_Last_Error_Message.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern IntPtr Get_Last_Error_Message();

        /// <summary>
        /// Init_Scan_Card.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Init_Scan_Card();

        /// <summary>
        /// Init_Scan_Card_Ex.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern int Init_Scan_Card_Ex(UInt16 N);

        /// <summary>
        /// Init_Scan_Card_Raw.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern int Init_Scan_Card_Raw(UInt16 N, UInt16 nSerialPort, UInt32 nParBase, UInt32 nParFifo, UInt32 nTimeout);

        /// <summary>
        /// Remove_Scan_Card.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Remove_Scan_Card();

        /// <summary>
        /// Remove_Scan_Card_Ex.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern int Remove_Scan_Card_Ex(UInt16 N);

        /// <summary>
        /// Is_Allowed_To_Use.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Is_Allowed_To_Use(UInt16 N, string szAppName, bool IfNoneThanAny);

		/// <summary>
		/// Start_Manual_Operation.
		/// </summary>
        [DllImport("SP-ICE.dll")]
		public static extern bool Start_Manual_Operation();

		/// <summary>
		/// Stop_Manual_Operation.
		/// </summary>
        [DllImport("SP-ICE.dll")]
		public static extern bool Stop_Manual_Operation();

		/// <summary>
		/// Start_Laser_Manually.
		/// </summary>
        [DllImport("SP-ICE.dll")]
		public static extern bool Start_Laser_Manually();

		/// <summary>
		/// Stop_Laser_Manually.
		/// </summary>
        [DllImport("SP-ICE.dll")]
		public static extern bool Stop_Laser_Manually();

		/// <summary>
		/// Set_Auto_Delay (0 - 4095 [7.5 us (SP-ICE) or 1us (Sx1) / Step]).
		/// </summary>
        [DllImport("SP-ICE.dll")]
		public static extern bool Set_Auto_Delay(UInt16 usStepPeriod);

		/// <summary>
		/// Set_Jump_Delay (0 - 4095 [30 us (SP-ICE) or 1us (Sx1)]).
		/// </summary>
        [DllImport("SP-ICE.dll")]
		public static extern bool Set_Jump_Delay(UInt16 usJumpDelay);

        /// <summary>
        /// Set_Mark_Delay (0 - 4095 [30 us (SP-ICE) or 1us (Sx1)]).
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_Mark_Delay(UInt16 usMarkDelay);

        /// <summary>
        /// Set_Poly_Delay (0 - 4095 [100 ns]).
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_Poly_Delay(UInt16 usPolyDelay);

        /// <summary>
        /// Set_Laser_Off_Delay(0 - 4095 [30 us (SP-ICE) or 1us (Sx1)]).
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_Laser_Off_Delay(UInt16 usLaserOffDelay);

        /// <summary>
        /// Set_Laser_On_Delay(0 - 4095 [30 us (SP-ICE) or 1us (Sx1)]).
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_Laser_On_Delay(UInt16 usLaserOnDelay);

		/// <summary>
		/// Set_T1 (0 - 4095 [30 us (SP-ICE) or 1us (Sx1)]).
		/// </summary>
        [DllImport("SP-ICE.dll")]
		public static extern bool Set_T1(UInt16 usT1);

		/// <summary>
		/// Set_T2 (0 - 4095 [30 us (SP-ICE) or 1us (Sx1)]).
		/// </summary>
        [DllImport("SP-ICE.dll")]
		public static extern bool Set_T2(UInt16 usT2);

		/// <summary>
		/// Set_T3 (0 - 4095 [30 us (SP-ICE) or 1us (Sx1)]).
		/// </summary>
        [DllImport("SP-ICE.dll")]
		public static extern bool Set_T3(UInt16 usT3);

		/// <summary>
		/// Set_Manual_Delay (1 - 4095 [30 us (SP-ICE) or 1us (Sx1)]).
		/// </summary>
        [DllImport("SP-ICE.dll")]
		public static extern bool Set_Manual_Delay(UInt16 usManualDelay);

		/// <summary>
		/// Set_Dig_Gain.
		/// </summary>
        [DllImport("SP-ICE.dll", EntryPoint = "Set_Dig_Gain")]
		public static extern bool Set_Dig_Gain(UInt16 usDigGain);

        /// <summary>
        /// Set_Dig_Gain_Ex.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_Dig_Gain_Ex(double dDigGain);

        /// <summary>
        /// Set_Dig_Gain_Ex_2.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_Dig_Gain_Ex_2(double dDigGain);

        /// <summary>
        /// Set_Mark_Shift.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_Mark_Shift(UInt16 usMarkShift);

        /// <summary>
        /// Set_Rot_Grad.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_Rot_Grad(double dGrad);

        /// <summary>
        /// Set_Rot_Grad_2.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_Rot_Grad_2(double dGrad);

        /// <summary>
        /// Set_Gain_X.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_Gain_X(double dGainX);

        /// <summary>
        /// Set_Gain_Y.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_Gain_Y(double dGainY);

        /// <summary>
        /// Set_Offset_X.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_Offset_X(Int16 ssOffsetX);

        /// <summary>
        /// Set_Offset_Y.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_Offset_Y(Int16 ssOffsetY);

        /// <summary>
        /// Set_Offset_Z.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_Offset_Z(Int32 ssOffsetZ);

        /// <summary>
        /// Set_Gain_X_N.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_Gain_X_N(double dGainX, int NHead);
        /// <summary>
        /// Set_Gain_Y_N.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_Gain_Y_N(double dGain, int NHead);
        /// <summary>
        /// Set_Offset_X_N.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_Offset_X_N(Int16 ssOffsetX, int NHead);
        /// <summary>
        /// Set_Offset_Y_N.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_Offset_Y_N(Int16 ssOffsetY, int NHead);
        /// <summary>
        /// Set_Offset_Z_N.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_Offset_Z_N(Int32 ssOffsetZ, int NHead);

        /// <summary>
        /// Set_Jump_Speed.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_Jump_Speed(double dJumpSpeed);

        /// <summary>
        /// Set_Mark_Speed.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_Mark_Speed(double dMarkSpeed);

        /// <summary>
        /// Set_Mark_Parameters_List.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_Mark_Parameters_List(UInt16 usStepPeriod, UInt16 usStepSize);

        /// <summary>
        /// Set_Jump_Parameters_List.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_Jump_Parameters_List(UInt16 usStepPeriod, UInt16 usJumpSize);

		/// <summary>
		/// Get_XY_Manual.
		/// </summary>
        [DllImport("SP-ICE.dll")]
		public static extern bool Get_XY_Manual(out Int16 pXManual, out Int16 pYManual);

        /// <summary>
        /// Get_DXDY_Manual.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Get_DXDY_Manual(out Int16 pDXManual, out Int16 pDYManual);

        /// <summary>
        /// Set_DXDY_Manual.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_DXDY_Manual(Int16 ssDXManual, Int16 ssDYManual);

		/// <summary>
		/// Start_Manual_Move.
		/// </summary>
        [DllImport("SP-ICE.dll")]
		public static extern bool Start_Manual_Move();

		/// <summary>
		/// Stop_Manual_Move.
		/// </summary>
        [DllImport("SP-ICE.dll")]
		public static extern bool Stop_Manual_Move();

		/// <summary>
		/// Get_Manual_Move.
		/// </summary>
        [DllImport("SP-ICE.dll")]
		public static extern bool Get_Manual_Move();

        /// <summary>
        /// Restart_List_1.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Restart_List_1();

        /// <summary>
        /// Restart_List_2.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Restart_List_2();

        /// <summary>
        /// Get_Jump_Speed.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern double Get_Jump_Speed();

        /// <summary>
        /// Get_Mark_Speed.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern double Get_Mark_Speed();

		/// <summary>
		/// Read_Port.
		/// </summary>
        [DllImport("SP-ICE.dll")]
		public static extern bool Read_Port(UInt16 usAddressOffset, out UInt16 pValue);

		/// <summary>
		/// Write_Port.
		/// </summary>
        [DllImport("SP-ICE.dll")]
		public static extern bool Write_Port(UInt16 usAddressOffset, UInt16 usValue);

		/// <summary>
		/// Test_Read_Port.
		/// </summary>
        [DllImport("SP-ICE.dll")]
		public static extern bool Test_Read_Port(UInt16 usAddressOffset, out UInt16 pValue);

		/// <summary>
		/// Test_Write_Port.
		/// </summary>
        [DllImport("SP-ICE.dll")]
		public static extern bool Test_Write_Port(UInt16 usAddressOffset, UInt16 usValue);

        /// <summary>
        /// Corr_File_Name.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern IntPtr Corr_File_Name(int cardNumber);

        /// <summary>
        /// Load_Corr_File_From_Target_Disk.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Load_Corr_File_From_Target_Disk(String lpszFileName);

        /// <summary>
        /// Enable_Custlist.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Enable_Custlist(Boolean bEnable);

        /// <summary>
        /// Set_Custlist_Parameters.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_Custlist_Parameters(double dLeadInPower, double dLeadOutPower, double dPowerControlSlope, UInt16 nMicroSegmentLenght);

        /// <summary>
        /// Get_Custlist_Parameters.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Get_Custlist_Parameters(out double pdLeadInPower, out double pdLeadOutPower, out double pdPowerControlSlope, out UInt16 pnMicroSegmentLength);

        /// <summary>
        /// Set_3DMode.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_3DMode();

        /// <summary>
        /// Reset_3DMode.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Reset_3DMode();

        /// <summary>
        /// Set_3D_Parameters.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_3D_Parameters(int iXYReqField, double dXYMaxGalvoAngles, double dYrad, double dXtoY, double dObjtoX, double dFocalLength, double dMidFocPosition, double dMaxLensTravel, int inHead);

        /// <summary>
        /// Get_3D_Parameters.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Get_3D_Parameters(out int piXYReqField, out double pdXYMaxGalvoAngles, out double pdYrad, out double pdXtoY, out double pdObjtoX, out double pdFocalLength, out double pdMidFocPosition, out double pdMaxLensTravel, int inHead);

        /// <summary>
        /// Set_InvertedZ.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_InvertedZ(int inHead, Boolean bInvert);

        /// <summary>
        /// Get_CPU_Type.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern UInt16 Get_CPU_Type();

        /// <summary>
        /// Set_TAxisFlag.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_TAxisFlag();

        /// <summary>
        /// Reset_TAxisFlag.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Reset_TAxisFlag();

        /// <summary>
        /// Set_FocusShifterParameters.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_FocusShifterParameters(double dXzGainFactor, double dYzGainFactor,
			double dAFactor, double dBFactor, double dCFactor, float fZmax, float fZmin, int nLTJumpDelay);

        /// <summary>
        /// Get_FocusShifterParameters.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Get_FocusShifterParameters(
			 out double pdXzGainFactor, out double pdYzGainFactor, out double pdAFactor,
			 out double pdBFactor, out double pdCFactor, out float pfZmax,
			 out float pfZmin, out int pnLTJumpDelay);

        /// <summary>
        /// Load_FocusShifterParameters.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Load_FocusShifterParameters(
			string lpstrFileName);

        /// <summary>
        /// Set_ZPosition.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_ZPosition(float fZPosition);

        /// <summary>
        /// Aut_Change.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Aut_Change();

        /// <summary>
        /// Disable_Laser.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Disable_Laser();

		/// <summary>
        /// Enable_Laser.
		/// </summary>
        [DllImport("SP-ICE.dll")]
		public static extern bool Enable_Laser();

        /// <summary>
        /// Execute_List_1.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Execute_List_1();

        /// <summary>
        /// Execute_List_2.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Execute_List_2();

        /// <summary>
        /// Get_Counts.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern int Get_Counts();

		/// <summary>
        /// Get_DLL_Version.
		/// </summary>
        [DllImport("SP-ICE.dll")]
		public static extern UInt16 Get_DLL_Version();

		/// <summary>
        /// Get_SPC1_Mode.
		/// </summary>
        [DllImport("SP-ICE.dll")]
		public static extern UInt16 Get_SPC1_Mode();

		/// <summary>
        /// Get_SPC1_Version.
		/// </summary>
        [DllImport("SP-ICE.dll")]
		public static extern UInt16 Get_SPC1_Version();

		/// <summary>
        /// Get_Version.
		/// </summary>
        [DllImport("SP-ICE.dll")]
		public static extern UInt16 Get_Version();

		/// <summary>
        /// Get_XY_Pos.
		/// </summary>
        [DllImport("SP-ICE.dll")]
		public static extern bool Get_XY_Pos(out Int16 pXPos, out Int16 pYPos);

        /// <summary>
		/// Goto_XY(vector).
        /// </summary>
        [DllImport("SP-ICE.dll")]
		public static extern bool Goto_XY(Int16 ssXPos, Int16 ssYPos);

        /// <summary>
        /// Goto_XY_Ex.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Goto_XY_Ex(Int16 ssXPos, Int16 ssYPos);

        /// <summary>
        /// Load_Cor.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Load_Cor(string lpstrFileName);

        /// <summary>
        /// Load_Corr_N.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Load_Corr_N(string lpstrFileName, int N);

        /// <summary>
        /// Load_Corr_N_Ex.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Load_Corr_N_Ex(string lpstrFileName, int N);

        /// <summary>
        /// Quit_Loop.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Quit_Loop();

        /// <summary>
        /// Read_Status.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern UInt16 Read_Status();

        /// <summary>
        /// Set_Control_Mode.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_Control_Mode(UInt16 usControl_Mode);

        /// <summary>
        /// Set_Gain.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_Gain(double dGainX, double dGainY, Int16 ssOffsetX, Int16 ssOffsetY);

        /// <summary>
        /// Set_Gain_N.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_Gain_N(double dGainX, double dGainY, Int16 ssOffsetX, Int16 ssOffsetY, int NHead);

        /// <summary>
        /// Set_Max_Counts.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_Max_Counts(int iCounts);

		/// <summary>
		/// Set_Mode.
		/// </summary>
        [DllImport("SP-ICE.dll")]
		public static extern bool Set_Mode(UInt16 usMode);

        /// <summary>
        /// Set_Laser_Mode.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_Laser_Mode(UInt16 usLaserMode);

        /// <summary>
        /// Set_Speed.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_Speed(double dJumpSpeed, double dMarkSpeed);

        /// <summary>
        /// Set_Start_List_1.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_Start_List_1();

        /// <summary>
        /// Set_Start_List_2.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_Start_List_2();

        /// <summary>
        /// Set_YAG_Parameter.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_YAG_Parameter(UInt16 usPrescaler);

        /// <summary>
        /// Start_Loop.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Start_Loop();

        /// <summary>
        /// Stop_Execution.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Stop_Execution();

        /// <summary>
        /// Stop_Execution_NoClear.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Stop_Execution_NoClear();

		/// <summary>
		/// Write_DA.
		/// </summary>
        [DllImport("SP-ICE.dll")]
		public static extern bool Write_DA(UInt16 usValue);

        /// <summary>
        /// Write_DA_16Bit.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Write_DA_16Bit(UInt16 usValue);

        /// <summary>
        /// Get_Active_Card.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern UInt16 Get_Active_Card();

        /// <summary>
        /// Set_Active_Card.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_Active_Card(UInt16 iCard);

        /// <summary>
        /// Make_Boot_Program.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Make_Boot_Program(string lpszFileName);

        /// <summary>
        /// Output_To_File.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Output_To_File(string lpszFileName);

        /// <summary>
        /// Loop_To_Start_List.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Loop_To_Start_List(Int16 iTargetList);

        /// <summary>
        /// Jump_To_Start_List.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Jump_To_Start_List(Int16 iTargetList);

        /// <summary>
        /// Copy_File_To_Target_Disk.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Copy_File_To_Target_Disk(string lpszFileName);

        /// <summary>
        /// Copy_File_From_Target_Disk.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Copy_File_From_Target_Disk(string lpszFileName);

        /// <summary>
        /// Delete_File_On_Target_Disk.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Delete_File_On_Target_Disk(string lpszFileName);

        /// <summary>
        /// Get_System_Status.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern UInt16 Get_System_Status();

        /// <summary>
        /// Set_Auto_Jump_Delay_List.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_Auto_Jump_Delay_List(UInt16 usDelay, UInt16 usLen);

        /// <summary>
        /// Get_Ident_Ex.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern UInt32 Get_Ident_Ex();

        /// <summary>
        /// Get_Mode_Mask.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern int Get_Mode_Mask(out UInt16 pMode);

        /// <summary>
        /// Set_Head_Rot.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_Head_Rot(double dRot, int NHead);

        /// <summary>
        /// Clear_Scan_Complete.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Clear_Scan_Complete();

        /// <summary>
        /// Field_Jump.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Field_Jump(Int16 ssXVal, Int16 ssYVal);

        /// <summary>
        /// Home_Jump.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Home_Jump(Int16 ssXVal, Int16 ssYVal);

        /// <summary>
        /// Jump_Abs.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Jump_Abs(Int16 ssXVal, Int16 ssYVal);

        /// <summary>
        /// Reset_Jump_List.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Reset_Jump_List(Int16 ssXVal, Int16 ssYVal);

        /// <summary>
        /// Reset_Jump_List_Rel.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Reset_Jump_List_Rel(Int16 ssXVal, Int16 ssYVal);

        /// <summary>
        /// Set_Head_Mask.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_Head_Mask(UInt16 usHead_N);

        /// <summary>
        /// Get_Head_Mask.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern UInt16 Get_Head_Mask();

        /// <summary>
        /// Set_JobControl_List.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_JobControl_List(UInt16 usJobControlWORD);

        /// <summary>
        /// Skip_Var_List.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Skip_Var_List(Int16 ssEntries, UInt16 usMASK);

        /// <summary>
        /// Skip_Var_List_Back.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Skip_Var_List_Back(Int16 ssEntries, UInt16 usMASK);

        /// <summary>
        /// Skip_Counter_List.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Skip_Counter_List(Int16 ssEntries, UInt16 usCounter_List);

        /// <summary>
        /// Set_Counter_List.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_Counter_List(UInt16 usCounter_List);

        /// <summary>
        /// Read_Port_To_Var_List.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Read_Port_To_Var_List(UInt16 usPORT);

        /// <summary>
        /// JobControl_To_Var_List.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool JobControl_To_Var_List();

        /// <summary>
        /// Laser_On.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Laser_On(UInt16 usDelay);

        /// <summary>
        /// Laser_Off.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Laser_Off(UInt16 usDelay);

        /// <summary>
        /// Long_Delay.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Long_Delay(UInt16 usDelay);

        /// <summary>
        /// Jump_Rel.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Jump_Rel(Int16 ssXVal, Int16 ssYVal);

        /// <summary>
        /// Mark_Rel.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Mark_Rel(Int16 ssXVal, Int16 ssYVal);

        /// <summary>
        /// PolA_Rel.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool PolA_Rel(Int16 ssXVal, Int16 ssYVal);

        /// <summary>
        /// PolB_Rel.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool PolB_Rel(Int16 ssXVal, Int16 ssYVal);

        /// <summary>
        /// PolC_Rel.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool PolC_Rel(Int16 ssXVal, Int16 ssYVal);

        /// <summary>
        /// Mark_Abs.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Mark_Abs(Int16 ssXVal, Int16 ssYVal);

        /// <summary>
        /// PolA_Abs.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool PolA_Abs(Int16 ssXVal, Int16 ssYVal);

        /// <summary>
        /// PolB_Abs.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool PolB_Abs(Int16 ssXVal, Int16 ssYVal);

        /// <summary>
        /// PolC_Abs.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool PolC_Abs(Int16 ssXVal, Int16 ssYVal);

        /// <summary>
        /// Set_Delays.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_Delays(UInt16 usStepPeriod, UInt16 usJumpDelay, UInt16 usMarkDelay, UInt16 usPolyDelay, UInt16 usLaserOffDelay, UInt16 usLaserOnDelay, UInt16 usT1, UInt16 usT2, UInt16 usT3);

        /// <summary>
        /// Set_Delays_1_2.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_Delays_1_2(UInt16 usStepPeriod, UInt16 usJumpDelay);

        /// <summary>
        /// Set_Delays_3_4.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_Delays_3_4(UInt16 usMarkDelay, UInt16 usPolyDelay);

        /// <summary>
        /// Set_Delays_5_6.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_Delays_5_6(UInt16 usLaserOffDelay, UInt16 usLaserOnDelay);

        /// <summary>
        /// Set_Delays_7_8.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_Delays_7_8(UInt16 usT1, UInt16 usT2);

        /// <summary>
        /// Set_Delays_9_10.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_Delays_9_10(UInt16 usT3, UInt16 usT4);

        /// <summary>
        /// Set_End_Of_List.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_End_Of_List();

        /// <summary>
        /// Write_DA_List.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Write_DA_List(UInt16 usValue);

        /// <summary>
        /// Write_DA_16Bit_List.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Write_DA_16Bit_List(UInt16 usValue);

        /// <summary>
        /// Write_Port_List.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Write_Port_List(UInt16 usAddressOffset, UInt16 usValue);

        /// <summary>
        /// Set_Wobble_List.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_Wobble_List(UInt16 usWidth, UInt16 usPeriod);

        /// <summary>
        /// Wait_For_External_Start.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Wait_For_External_Start();

        /// <summary>
        /// Wait_For_Counter_Value.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Wait_For_Counter_Value(UInt16 ssValue);

        /// <summary>
        /// Wait_For_Counter_Value_Ex.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Wait_For_Counter_Value_Ex(int nValue);

        /// <summary>
        /// Mark_Immediately.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Mark_Immediately();

        /// <summary>
        /// Put_Bitmapline_List.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Put_Bitmapline_List(Int16 LineBegX, Int16 LineBegY, Int16 LineEndX, Int16 LineEndY,
			UInt16[] pArrDelays, UInt16 arraylen);

        /// <summary>
        /// Put_Bitmapline_List_Ex.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Put_Bitmapline_List_Ex(Int16 LineBegX, Int16 LineBegY, Int16 LineEndX, Int16 LineEndY,
		   UInt16[] aValues, UInt16 numValues, UInt16 BitmapAlgorithmSelect);

        /// <summary>
        /// Set_BmpWhitePixelThreshold.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_BmpWhitePixelThreshold(Int16 nThreshold);

        /// <summary>
        /// Set_BmpMaxPixelValue.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_BmpMaxPixelValue(Int16 nMaxPixelValue);

        /// <summary>
        /// Set_BmpLineShiftCorrection.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_BmpLineShiftCorrection(double dblBmpLineShiftCorrection);

        /// <summary>
        /// BmpLine_LeftToRight.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool BmpLine_LeftToRight(Boolean bLeftToRight);

        /// <summary>
        /// Set_BmpNumberOfLines.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_BmpNumberOfLines(UInt32 nNumLines);

        /// <summary>
        /// Jump_Abs_3D.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Jump_Abs_3D(Int16 ssXVal, Int16 ssYVal, Int16 ssZVal, Int16 ssNVal);

        /// <summary>
        /// Mark_Abs_3D.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Mark_Abs_3D(Int16 ssXVal, Int16 ssYVal, Int16 ssZVal, Int16 ssNVal);

        /// <summary>
        /// PolA_Abs_3D.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool PolA_Abs_3D(Int16 ssXVal, Int16 ssYVal, Int16 ssZVal, Int16 ssNVal);

        /// <summary>
        /// PolB_Abs_3D.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool PolB_Abs_3D(Int16 ssXVal, Int16 ssYVal, Int16 ssZVal, Int16 ssNVal);

        /// <summary>
        /// PolC_Abs_3D.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool PolC_Abs_3D(Int16 ssXVal, Int16 ssYVal, Int16 ssZVal, Int16 ssNVal);

        /// <summary>
        /// Set_Gain_List.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_Gain_List(float fGainX, float fGainY);

        /// <summary>
        /// Set_ZPosition_List.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_ZPosition_List(float ZPosition);

        /// <summary>
        /// Set_Laser_Mode_List.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_Laser_Mode_List(UInt16 usLaserMode);

        /// <summary>
        /// SetAutoSegmentation.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool SetAutoSegmentation(Boolean bEnable, UInt16 usBreakAngleDegrees);

        /// <summary>
        /// SetAutoCalFineAdjustRange(UInt32 nFineAdjustRange).
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool SetAutoCalFineAdjustRange(UInt32 nFineAdjustRange);

        /// <summary>
        /// SetAutoCalNumMeasurements.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool SetAutoCalNumMeasurements(UInt32 nCycles, UInt32 nCyclesReference);

        /// <summary>
        /// GetAutoCalNumMeasurements.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool GetAutoCalNumMeasurements(out UInt32 nCycles, out UInt32 nCyclesReference);

        /// <summary>
        /// RunAutoCalibration().
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool RunAutoCalibration();

        /// <summary>
        /// RunAutoCalibrationOnHead.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool RunAutoCalibrationOnHead(UInt16 nHeadNumber);

        /// <summary>
        /// RunReferenceAutoCalibration.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool RunReferenceAutoCalibration();

        /// <summary>
        ///  RunReferenceAutoCalibrationOnHead.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool RunReferenceAutoCalibrationOnHead(UInt16 nHeadNumber);

        /// <summary>
        ///  GetAutoCalMeasurement.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool GetAutoCalMeasurement([Out] int[] anResult);

        /// <summary>
        ///  GetAutoCalMeasurementOfHead.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool GetAutoCalMeasurementOfHead(UInt16 nHeadNumber, [Out] int[] anResult);

        /// <summary>
        /// GetAutoCalibratedGain.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool GetAutoCalibratedGain(out double dblGainX, out double dblGainY, Boolean bAveraged, int nCardIndex);

        /// <summary>
        /// GetAutoCalibratedGainOfHead.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool GetAutoCalibratedGainOfHead(UInt16 nHeadNumber, out double dblGainX, out double dblGainY, Boolean bAveraged, int nCardIndex);

        /// <summary>
        /// GetAutoCalibratedOffset.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool GetAutoCalibratedOffset(out int nOffsetX, out int nOffsetY, Boolean bAveraged, int nCardIndex);

        /// <summary>
        /// GetAutoCalibratedOffsetOfHead.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool GetAutoCalibratedOffsetOfHead(UInt16 nHeadNumber, out int nOffsetX, out int nOffsetY, Boolean bAveraged, int nCardIndex);

        /// <summary>
        /// SetAutoCalNumSamplesForAvg.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool SetAutoCalNumSamplesForAvg(UInt32 nNumSamples, Int16 nHeadNumber, int nCardIndex);

        /// <summary>
        /// GetAutoCalNumSamplesForAvg.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool GetAutoCalNumSamplesForAvg(out UInt32 rnNumSamples, UInt16 nHeadNumber, int nCardIndex);

        /// <summary>
        /// SetAutoCorrection.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool SetAutoCorrection(Boolean bGain, Boolean bOffset);

        /// <summary>
        /// GetAutoCorrection.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool GetAutoCorrection(out Boolean bGain, out Boolean bOffset);

        /// <summary>
        /// SetAutoCalHeadRampDelay.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool SetAutoCalHeadRampDelay(Int16 nHeadNumber, UInt16 nMicroSeconds);

        /// <summary>
        /// GetAutoCalHeadRampDelay.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool GetAutoCalHeadRampDelay(UInt16 nHeadNumber, out UInt16 nMicroSeconds);

        /// <summary>
        /// ForceAutoCorrection.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool ForceAutoCorrection(Boolean bForce);

        /// <summary>
        /// GetAutoCalibrationError.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool GetAutoCalibrationError(System.Text.StringBuilder szErrorInfo);

        /// <summary>
        /// GetAutoCalibrationErrorID.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern int GetAutoCalibrationErrorID();

        /// <summary>
        /// GetAutoCalibrationBusy.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool GetAutoCalibrationBusy(out Boolean bBusy);

        /// <summary>
        /// ResetCalibrationOfHead.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool ResetCalibrationOfHead(UInt16 nHeadNumber);

        /// <summary>
        /// ResetCalibration().
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool ResetCalibration();

        /// <summary>
        /// TerminateCalibration.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool TerminateCalibration();

        /// <summary>
        /// SetNullCorrection.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool SetNullCorrection(int nHeadNumber);

        /// <summary>
        /// RestoreLastCorrection.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool RestoreLastCorrection(int nHeadNumber);

        /// <summary>
        /// SetAutoCalJumpSpeed.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool SetAutoCalJumpSpeed(UInt16 nHeadNumber,
			UInt16 nStepperiod, UInt16 nStepSize);

        /// <summary>
        /// GetAutoCalValidReference.
        /// </summary>
       [DllImport("SP-ICE.dll")]
        public static extern bool GetAutoCalValidReference(UInt16 nHeadNumber);

        /// <summary>
        /// SetAutoCalStablePositions.
        /// </summary>
       [DllImport("SP-ICE.dll")]
        public static extern bool SetAutoCalStablePositions(UInt16 nHeadNumber,
			UInt16 nPositionX, UInt16 nPositionY);

        /// <summary>
        /// GetAutoCalStablePositions.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool GetAutoCalStablePositions(UInt16 nHeadNumber,
			out UInt16 nPositionX, out UInt16 nPositionY);

        /// <summary>
        /// Arc_Abs.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Arc_Abs(Int16 centreX, Int16 centreY, double angle, UInt16 numSegments);

        /// <summary>
        /// Arc_Rel.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Arc_Rel(Int16 centreX, Int16 centreY, double angle, UInt16 numSegments);

        /// <summary>
        /// Set_LM_Timer_Unit.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_LM_Timer_Unit(UInt16 unitID);

        /// <summary>
        /// Set_Edge_Level.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_Edge_Level(UInt16 usEdgeLevel);

        /// <summary>
        /// Load_Var_Poly_Delay_Table.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Load_Var_Poly_Delay_Table(string lpstrFileName);

        /// <summary>
        /// XY2100Enh_Transceive.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool XY2100Enh_Transceive(UInt16 headNumber, UInt16 channelSelect, UInt16 cmdPktX, UInt16 cmdPktY, UInt16 cmdPktZ,
			out int pDataBufX, out int pDataBufY, out int pDataBufZ);

        /// <summary>
        /// XY2100Enh_Transmit.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool XY2100Enh_Transmit(UInt16 headNumber, UInt16 channelSelect, UInt16 cmdPktX, UInt16 cmdPktY, UInt16 cmdPktZ);

        /// <summary>
        /// XY2100Enh_Transmit_List.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool XY2100Enh_Transmit_List(UInt16 headNumber, UInt16 channelSelect, UInt16 cmdPktX,
			UInt16 cmdPktY, UInt16 cmdPktZ);

        /// <summary>
        /// XY2100Enh_Exit_Enhanced_Mode.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool XY2100Enh_Exit_Enhanced_Mode(UInt16 headNumber);

        /// <summary>
        /// Write_DA2.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Write_DA2(Int32 value);


        /// <summary>
        /// Write_DA2_16Bit.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Write_DA2_16Bit(Int32 value);

        /// <summary>
        /// Write_DA2_List.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Write_DA2_List(Int32 value);

        /// <summary>
        /// Write_DA2_16Bit_List.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Write_DA2_16Bit_List(Int32 value);

        /// <summary>
        /// Set_Delays_11_12.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_Delays_11_12(UInt16 usT3, UInt16 usT4);

        /// <summary>
        /// Set_Delays_13_14.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_Delays_13_14(UInt16 usT3, UInt16 usT4);

        /// <summary>
        /// Set_Lag_Time.
        /// </summary>
        [DllImport("SP-ICE.dll")]
        public static extern bool Set_Lag_Time(UInt16 time, UInt16 cardNumber);

    }
}
