using System;

namespace OBNELIN.SPICE1
{
   public class Controller : IDisposable
   {
      /// <summary>
      /// Must run straight after the failing native call. It reads the library's last error code,
      /// so any native call made in between could replace the code being reported.
      /// </summary>
      private static void throwError(string apiMethodName, [System.Runtime.CompilerServices.CallerMemberName] string callerMemberName = "") {
         // This is a static call and takes no lock. Callers reach here while still holding
         // theDoor, so no other wrapper call can reach the library first.
         int errorCode = GetLastErrorCode();
         string errorMessage = GetErrorMessage(errorCode);
         string descriptiveErrorMessage = String.Format("ErrorCode {0}: '{1}'", errorCode, errorMessage);
         // Source names the native function, this class and the public wrapper method.
         // CallerMemberName fills in that method, for example "'Set_T1' called from
         // OBNELIN.SPICE1.Controller.SetT1".
         string source = String.Format(
            "'{0}' called from {1}.{2}",
            apiMethodName, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.FullName, callerMemberName);
         // A plain Exception is thrown, so callers cannot tell native failures apart by exception
         // type. Only the message text carries the error code.
         Exception exception = new Exception(descriptiveErrorMessage);
         exception.Source = source;
         throw exception;
      }

      /// <summary>
      /// The lock is static, so every Controller instance shares it. The native library keeps one
      /// active card for the whole process, and selecting that card and calling on it must happen
      /// as a single step.
      /// </summary>
      private static object theDoor = new object();
      /// <summary>
      /// -1 means this instance has no initialized card. Every locked method except Initialize and Shutdown
      /// throws InvalidOperationException while the field holds -1.
      /// </summary>
      private int _CardNumber = -1;
      /// <summary>
      /// This caches the card the native library currently has selected, for all instances. It is
      /// static because the selection is process-wide state in the library. It must only be read or
      /// written under theDoor.
      /// </summary>
      private static int _ActiveCardNumber = -1;

      public Controller() {
      }

      /// <param name="cardNumber">0 (first card) through 254 (last card), 255 (serial COM1 port card), 256 (serial COM2 port card)</param>
      public void Initialize(int cardNumber) {
         // The lock keeps another instance from starting, switching or removing a card while this
         // card is being initialized.
         lock (theDoor) {
            var result = Api.Init_Scan_Card_Ex(Convert.ToUInt16(cardNumber));
            // This native call signals success with 0, not with true as most calls below do.
            if (result != 0) {
               throwError("Init_Scan_Card_Ex");
            }
            // The card number is stored only after the library reports success, so a failed start
            // leaves the instance uninitialized. _ActiveCardNumber is left unchanged here. The
            // first later call goes through setActiveCard, which selects this card if the cache
            // shows a different one.
            _CardNumber = cardNumber;
         }
      }

      /// <param name="cardNumber">0 (first card) through 254 (last card)</param>
      public void Initialize(int cardNumber, int serialPort, int parallelBase, int parallelFifo, int timeout) {
         lock (theDoor) {
            // Success is 0 here as well, the same as Init_Scan_Card_Ex.
            var result = Api.Init_Scan_Card_Raw(Convert.ToUInt16(cardNumber), Convert.ToUInt16(serialPort), Convert.ToUInt32(parallelBase), Convert.ToUInt32(parallelFifo), Convert.ToUInt32(timeout));
            if (result != 0) {
               throwError("Init_Scan_Card_Raw");
            }
            _CardNumber = cardNumber;
         }
      }

      /// <summary>
      /// External shutdown routine for the SPC card.
      /// System calls of the SPC1.DLL are not possible after external termination.
      /// </summary>
      public void Shutdown() {
         lock (theDoor) {
            // initialization necessity check 
            if (_CardNumber != -1) {              
               setActiveCard();
               // The return value of the removal is not checked. The fields below are reset
               // whatever the library reports.
               Api.Remove_Scan_Card_Ex(Convert.ToUInt16(_CardNumber));
               // Both fields go back to -1. Any other instance then calls Set_Active_Card again on
               // its next call, instead of trusting a cache that points at a removed card.
               _CardNumber = -1;
               _ActiveCardNumber = -1;
            }
         }
      }

      /// <summary>
      /// Dispose only forwards to Shutdown, so it has the same rule: without a card it does nothing.
      /// </summary>
      public void Dispose() {
         this.Shutdown();
      }


      /// <summary>
      /// Notice: important when using some functions working with more than one SPC-card, e.g. Set_FocusShifterParameters().
      /// </summary>
      private void setActiveCard() {
         // This guard makes every locked method fail fast with InvalidOperationException before
         // any native call when the card is not initialized.
         if (_CardNumber == -1) {
            throw new InvalidOperationException("Card not initialized.");
         }
         // A native selection call is skipped when the library already has this card selected.
         // That saves one native call per method in the common single-card case.
         if (_ActiveCardNumber == _CardNumber) {
            return; // no change necessary
         }
         // The result of Set_Active_Card is not checked. The cache is updated whether or not the
         // selection took effect.
         Api.Set_Active_Card(Convert.ToUInt16(_CardNumber));
         _ActiveCardNumber = _CardNumber;
      }

      /// <summary>
      /// This is static and takes no lock, so another thread's native call can change the code
      /// before it is read.
      /// </summary>
      public static int GetLastErrorCode() {
         return Api.Get_Last_Error_Code();
      }

      /// <summary>
      /// Returns an error description as string for a given 'error code'.
      /// </summary>
      /// <returns>
      /// Error description as string
      /// </returns>
      public static String GetErrorMessage(int errorCode) {
         IntPtr ptr = Api.Get_Error_Message(errorCode);
         return System.Runtime.InteropServices.Marshal.PtrToStringAnsi(ptr);
      }

      /// <summary>
      /// Returns a descriptive description as string of the last error that has occured.
      /// </summary>
      /// <returns>
      /// Error description as string.
      /// </returns>
      public static String GetLastErrorMessage() {
         IntPtr ptr = Api.Get_Last_Error_Message();
         return System.Runtime.InteropServices.Marshal.PtrToStringAnsi(ptr);
      }


      /// <summary>
      /// Check allowance to use SPC-DLL for given application and head within multidata-head-usage.
      /// </summary>
      /// <exception cref="Exception">
      /// </exception>
      private bool IsAllowedToUse(int headNumber, String appName, bool ifNoneThanAny) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            // The head number must fit in 16 unsigned bits, or Convert.ToUInt16 throws
            // OverflowException.
            return Api.Is_Allowed_To_Use(Convert.ToUInt16(headNumber), appName, ifNoneThanAny);
         }
      }

      /// <summary>
      /// Internally defined delays are available in microseconds:
      /// </summary>
      public void SetDelay(Delay type, int value) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = false;
            // A Delay value not listed here matches no case. No native call is made and no error
            // is raised.
            switch (type) {
               case Delay.AutoDelay:
                  result = Api.Set_Auto_Delay(Convert.ToUInt16(value));
                  if (! result) {
                     throwError("Set_Auto_Delay");
                  }
                  break;
               case Delay.JumpDelay:
                  result = Api.Set_Jump_Delay(Convert.ToUInt16(value));
                  if (!result) {
                     throwError("Set_Jump_Delay");
                  }
                  break;
               case Delay.MarkDelay:
                  result = Api.Set_Mark_Delay(Convert.ToUInt16(value));
                  if (!result) {
                     throwError("Set_Mark_Delay");
                  }
                  break;
               case Delay.PolyDelay:
                  result = Api.Set_Poly_Delay(Convert.ToUInt16(value));
                  if (!result) {
                     throwError("Set_Poly_Delay");
                  }
                  break;
               case Delay.LaserOffDelay:
                  result = Api.Set_Laser_Off_Delay(Convert.ToUInt16(value));
                  if (!result) {
                     throwError("Set_Laser_Off_Delay");
                  }
                  break;
               case Delay.LaserOnDelay:
                  result = Api.Set_Laser_On_Delay(Convert.ToUInt16(value));
                  if (!result) {
                     throwError("Set_Laser_On_Delay");
                  }
                  break;
            }
         }
      }

      /// <summary>
      /// Set pulse control external lamp firing
      /// </summary>
      /// <param name="t1">30-500 µs</param>
      public void SetT1(int t1) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Set_T1(Convert.ToUInt16(t1));
            if (!result) {
               throwError("Set_T1");
            }
         }
      }

      /// <summary>
      /// Set pulse control for external q-switching of the laser
      /// </summary>
      /// <param name="t2">10-200 µs</param>
      public void SetT2(int t2) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Set_T2(Convert.ToUInt16(t2));
            if (!result) {
               throwError("Set_T2");
            }
         }
      }

      /// Signal 2 is a laser activation signal inhibited by 'laser_off'.
      /// Only the rising edge of the signal is used.
      public void SetT3(int t3) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Set_T3(Convert.ToUInt16(t3));
            if (! result) {
               throwError("Set_T3");
            }
         }
      }

      /// <summary>
      /// Set digital gain intensity (8Bit; 0-255)
      /// </summary>
      public void SetDigGain(UInt16 digGain) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Set_Dig_Gain(digGain);
            if (!result) {
               throwError("Set_Dig_Gain");
            }
         }
      }

      /// <summary>
      /// Set digital gain intensity (0-100%)
      /// </summary>
      public void SetDigGainEx(Double digGain) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Set_Dig_Gain_Ex(digGain);
            if (!result) {
               throwError("Set_Dig_Gain_Ex");
            }
         }
      }

      /// <summary>
      /// Set digital gain intensity (0-100%)
      /// </summary>
      public void SetDigGainEx2(Double digGain) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Set_Dig_Gain_Ex_2(digGain);
            if (!result) {
               throwError("Set_Dig_Gain_Ex_2");
            }
         }
      }

      /// <summary>
      /// Set general mark shift for pulse control.
      /// </summary>
      /// <param name="markShift">0-100 µs</param>
      public void SetMarkShift(int markShift) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Set_Mark_Shift(Convert.ToUInt16(markShift));
            if (!result) {
               throwError("Set_Mark_Shift");
            }
         }
      }

      /// <param name="degrees">0-360.0 degrees</param>
      public void SetRotation(double degrees) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Set_Rot_Grad(degrees);
            if (! result) {
               throwError("Set_Rot_Grad");
            }
         }
      }

      /// <param name="degrees">0-360.0 degrees</param>
      public void SetRotation2(double degrees) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Set_Rot_Grad_2(degrees);
            if (!result) {
               throwError("Set_Rot_Grad_2");
            }
         }
      }

      /// <summary>
      /// Set Gain in X direction
      /// </summary>
      public void SetGainX(double gainX) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Set_Gain_X(gainX);
            if (!result) {
               throwError("Set_Gain_X");
            }
         }
      }

      /// <summary>
      /// Set Gain in X direction
      /// </summary>
      public void SetGainX(int headNumber, double gainX) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Set_Gain_X_N(gainX, headNumber);
            if (! result) {
               throwError("Set_Gain_X_N");
            }
         }
      }

      /// <summary>
      /// Set Gain in Y direction
      /// </summary>
      public void SetGainY(double gainY) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Set_Gain_Y(gainY);
            if (! result) {
               throwError("Set_Gain_Y");
            }
         }
      }

      /// <summary>
      /// Set Gain in Y direction
      /// </summary>
      public void SetGainY(int headNumber, double gain) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Set_Gain_Y_N(gain, headNumber);
            if (!result) {
               throwError("Set_Gain_Y_N");
            }
         }
      }


      /// <summary>
      /// Set offset for X or Y direction
      /// </summary>
      /// <param name="direction">
      /// 0: x direction
      /// 1: y direction
      /// 2: z direction
      /// </param>
      public void SetOffset(Direction direction, int offset) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = false;
            // A Direction value outside X, Y and Z matches no case. No native call is made and no
            // error is raised.
            switch (direction) {
               case Direction.X:
                  result = Api.Set_Offset_X(Convert.ToInt16(offset));
                  if (! result) {
                     throwError("Set_Offset_X");
                  }
                  break;
               case Direction.Y:
                  result = Api.Set_Offset_Y(Convert.ToInt16(offset));
                  if (!result) {
                     throwError("Set_Offset_Y");
                  }
                  break;
               case Direction.Z:
                  result = Api.Set_Offset_Z(Convert.ToInt16(offset));
                  if (!result) {
                     throwError("Set_Offset_Z");
                  }
                  break;
            }
         }
      }

      /// <summary>
      /// This is the per-head form of SetOffset. Offsets are signed 16-bit, from -32768 to 32767.
      /// </summary>
      public void SetOffset(int headNumber, Direction direction, int offset) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = false;
            switch (direction) {
               case Direction.X:
                  result = Api.Set_Offset_X_N(Convert.ToInt16(offset), headNumber);
                  if (!result) {
                     throwError("Set_Offset_X_N");
                  }
                  break;
               case Direction.Y:
                  result = Api.Set_Offset_Y_N(Convert.ToInt16(offset), headNumber);
                  if (!result) {
                     throwError("Set_Offset_Y_N");
                  }
                  break;
               case Direction.Z:
                  // The Z offset for a head is passed as a full int, with no 16-bit conversion. It
                  // therefore cannot throw OverflowException the way the X and Y branches can.
                  result = Api.Set_Offset_Z_N(offset, headNumber);
                  if (!result) {
                     throwError("Set_Offset_Z_N");
                  }
                  break;
            }
         }
      }

      /// <summary>
      /// Set jump speed in [bit/µs].
      /// </summary>
      public void SetJumpSpeed(double jumpSpeed) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Set_Jump_Speed(jumpSpeed);
            if (!result) {
               throwError("Set_Jump_Speed");
            }
         }
      }

      /// <summary>
      /// Set jump speed without checking the limit frequency of the scanners 
      /// and the adjustment of list time delays
      /// </summary>
      /// <param name="stepPeriod">stepPeriod: 20-65535 µs</param>
      /// <param name="jumpSize">jumpSize: 1-65535 bits</param>
      public void SetJumpSpeed(int stepPeriod, int jumpSize) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            // Both values must fit in 16 unsigned bits. Example: a stepPeriod of 70000 throws
            // OverflowException before the library is called.
            bool result = Api.Set_Jump_Parameters_List(Convert.ToUInt16(stepPeriod), Convert.ToUInt16(jumpSize));
            if (!result) {
               throwError("Set_Jump_Parameters_List");
            }
         }
      }

      /// <summary>
      /// Set mark speed in [bit/µs].
      /// </summary>
      public void SetMarkSpeed(double markSpeed) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Set_Mark_Speed(markSpeed);
            if (!result) {
               throwError("Set_Mark_Speed");
            }
         }
      }

      /// <summary>
      /// Defines the increments of marking to fulfill settling-time constraints.
      /// (20 µs ..65535 µs; 1 bit..65535 bit).
      /// </summary>
      /// <param name="stepPeriod">stepPeriod: 20-65535 µs</param>
      /// <param name="stepSize">stepSize: 1-65535 bits</param>
      public void SetMarkParametersList(int stepPeriod, int stepSize) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Set_Mark_Parameters_List(Convert.ToUInt16(stepPeriod), Convert.ToUInt16(stepSize));
            if (!result) {
               throwError("Set_Mark_Parameters_List");
            }
         }
      }

      /// <summary>
      /// Restart of online scanner operation.
      /// </summary>
      public void RestartList1() {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Restart_List_1();
            if (!result) {
               throwError("Restart_List_1");
            }
         }
      }

      /// <summary>
      /// Restart of online scanner operation.
      /// </summary>
      public void RestartList2() {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Restart_List_2();
            if (!result) {
               throwError("Restart_List_2");
            }
         }
      }

      /// <returns>jump speed in bits/µs</returns>
      public Double GetJumpSpeed() {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            return Api.Get_Jump_Speed();
         }
      }

      /// <returns>mark speed in bits/µs</returns>
      public Double GetMarkSpeed() {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            return Api.Get_Mark_Speed();
         }
      }

      public int ReadPort(CardAddressOffset addressOffset) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            UInt16 value;
            // The port value is read through an out parameter. Because it is unsigned 16-bit, the
            // int returned is always between 0 and 65535.
            bool result = Api.Read_Port(Convert.ToUInt16(addressOffset), out value);
            if (! result) {
               throwError("Read_Port");
            }
            // The value is returned only on success. On failure throwError raises an exception
            // first.
            return value;
         }
      }

      public void WritePort(CardAddressOffset addressOffset, int value) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            // Both the offset enum and the value are converted to 16 bits unsigned. A negative
            // value throws OverflowException.
            bool result = Api.Write_Port(Convert.ToUInt16(addressOffset), Convert.ToUInt16(value));
            if (!result) {
               throwError("Write_Port");
            }
         }
      }

      public int TestReadPort(CardAddressOffset addressOffset) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            UInt16 value;
            bool result = Api.Test_Read_Port(Convert.ToUInt16(addressOffset), out value);
            if (!result) {
               throwError("Test_Read_Port");
            }

            return value;
         }
      }

      public void TestWritePort(CardAddressOffset addressOffset, int value) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Test_Write_Port(Convert.ToUInt16(addressOffset), Convert.ToUInt16(value));
            if (!result) {
               throwError("Test_Write_Port");
            }
         }
      }

      /// <returns>filename of correctionfile including the full path.</returns>
      public String CorrFileName(int cardNumber) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            IntPtr ptr = Api.Corr_File_Name(cardNumber);
            // The ANSI text is copied into a managed string, and the native pointer is not
            // released here.
            return System.Runtime.InteropServices.Marshal.PtrToStringAnsi(ptr);
         }
      }

      /// <summary>
      /// Load correctionfile for scanheads connected to 'CardNumber'.
      /// No parameter where a path or a filename is expected is allowed to contain Umlaut characters
      /// (which means no German Umlaut characters or characters containing diacritics).
      /// </summary>
      /// <param name="fileName">fileName of the correctionfile</param>
      public void LoadCorrFileFromTargetDisk(string fileName) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Load_Corr_File_From_Target_Disk(fileName);
            if (!result) {
               throwError("Load_Corr_File_From_Target_Disk");
            }
         }
      }

      /// <summary>
      /// Set Start- und Endmarker flag TAxis.
      /// For Activation of the TAxis output.
      /// </summary>
      public void SetTAxisFlag() {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Set_TAxisFlag();
            if (!result) {
               throwError("Set_TAxisFlag");
            }
         }
      }

      /// <summary>
      /// Reset Start- und Endmarker flag TAxis.
      /// </summary>
      public void ResetTAxisFlag() {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Reset_TAxisFlag();
            if (!result) {
               throwError("Reset_TAxisFlag");
            }
         }
      }

      public void SetFocusShifterParameters(double gainX, double gainY, double factorA,
            double factorB, double factorC, double minZ, double maxZ, int jumpDelay) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            // The native call takes maxZ before minZ, which is the reverse of this method's
            // parameter order. Both values are narrowed from double to float.
            bool result = Api.Set_FocusShifterParameters(gainX, gainY, factorA,
                                       factorB, factorC, Convert.ToSingle(maxZ), Convert.ToSingle(minZ), jumpDelay);
            if (!result) {
               throwError("Set_FocusShifterParameters");
            }
         }
      }

      public void GetFocusShifterParameters(out double gainX, out double gainY, out double factorA,
         out double factorB, out double factorC, out double maxZ, out double minZ, out int jumpDelay) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            // The native call returns the Z limits as floats. They are widened into the double out
            // parameters below.
            float fminZ, fmaxZ;
            // The native parameter order is fmaxZ before fminZ, the same as
            // Set_FocusShifterParameters.
            var result = Api.Get_FocusShifterParameters(out gainX, out gainY, out factorA,
                                             out factorB, out factorC, out fmaxZ, out fminZ, out jumpDelay);
            if (!result) {
               throwError("Get_FocusShifterParameters");
            }
            // The limits are copied only after the success check. On failure the exception ends
            // the method first.
            maxZ = fmaxZ;
            minZ = fminZ;
         }
      }

      public void LoadFocusShifterParameters(string fileName) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Load_FocusShifterParameters(fileName);
            if (!result) {
               throwError("Load_FocusShifterParameters");
            }
         }
      }

      public void SetZPosition(double positionZ) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            // The Z position is narrowed to float. Convert.ToSingle does not throw for large
            // values; they become infinity.
            bool result = Api.Set_ZPosition(Convert.ToSingle(positionZ));
            if (!result) {
               throwError("Set_ZPosition");
            }
         }
      }

      public void AutoChange() {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Aut_Change();
            if (!result) {
               throwError("Aut_Change");
            }
         }
      }

      public void DisableLaser() {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Disable_Laser();
            if (!result) {
               throwError("Disable_Laser");
            }
         }
      }

      public void EnableLaser() {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Enable_Laser();
            if (!result) {
               throwError("Enable_Laser");
            }
         }
      }

      /// <summary>
      /// Execute list 1 including a clearing of list 1.
      /// </summary>
      public void ExecuteList1() {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Execute_List_1();
            if (!result) {
               throwError("Execute_List_1");
            }
         }
      }

      /// <summary>
      /// Execute list 2 including a clearing of list 2.
      /// </summary>
      public void ExecuteList2() {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Execute_List_2();
            if (!result) {
               throwError("Execute_List_2");
            }
         }
      }

      public int GetCounts() {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            // The count comes straight from the native call with no error check.
            return Api.Get_Counts();
         }
      }

      public static int GetDLLVersion() {
         // This method is static, so it needs no initialized card and takes no lock.
         return Api.Get_DLL_Version();
      }

      public int GetVersion() {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            return Api.Get_Version();
         }
      }

      /// <summary>
      /// Returns the version number of the SPC1 system software.
      /// </summary>
      public int GetSPC1Version() {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            return Api.Get_SPC1_Version();
         }
      }

      public void GetXYPos(out int positionX, out int positionY) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();
            // The native call reports positions as signed 16-bit values, so X and Y are always
            // between -32768 and 32767.
            Int16 X, Y;
            bool result = Api.Get_XY_Pos(out X, out Y);
            // The out parameters are assigned before the result check. If the check fails, the
            // exception still ends the method.
            positionX = X;
            positionY = Y;
            if (! result) {
               throwError("Get_XY_Pos");
            }
         }
      }

      public void GotoXYEx(int positionX, int positionY) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            // Positions are signed 16-bit. Values outside -32768 to 32767 throw OverflowException
            // before the library is called.
            bool result = Api.Goto_XY_Ex(Convert.ToInt16(positionX), Convert.ToInt16(positionY));
            if (!result) {
               throwError("Goto_XY_Ex");
            }
         }
      }

      public void LoadCorrectionFile(String fileName) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Load_Cor(fileName);
            if (!result) {
               throwError("Load_Cor");
            }
         }
      }

      public void LoadCorrectionFile(int headNumber, String fileName) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            // The file name comes first and the head number second, the reverse of this method's
            // parameter order.
            bool result = Api.Load_Corr_N(fileName, headNumber);
            if (!result) {
               throwError("Load_Corr_N");
            }
         }
      }

      /// <summary>
      /// Upload scan head adjustment (deprecated > use NCC function instead)
      /// The correction file is managed by the RAYSERVER application after createing or modifying the file.
      /// </summary>
      public void LoadCorrectionFileEx(int headNumber, String fileName) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Load_Corr_N_Ex(fileName, headNumber);
            if (!result) {
               throwError("Load_Corr_N_Ex");
            }
         }
      }

      /// <summary>
      /// Quit a WaitForExternalStart or a WaitForCounterValueEx.
      /// </summary>
      public void QuitLoop() {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Quit_Loop();
            if (!result) {
               throwError("Quit_Loop");
            }
         }
      }

      public int ReadStatus() {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            // The status comes straight from the native call with no error check.
            return Api.Read_Status();
         }
      }

      public void SetGain(double gainX, double gainY, int offsetX, int offsetY) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            // The offsets are narrowed to signed 16-bit, but the gains are passed as doubles
            // unchanged.
            bool result = Api.Set_Gain(gainX, gainY, Convert.ToInt16(offsetX), Convert.ToInt16(offsetY));
            if (! result) {
               throwError("Set_Gain");
            }
         }
      }

      public void SetGain(int headNumber, double gainX, double gainY, int offsetX, int offsetY) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Set_Gain_N(gainX, gainY, Convert.ToInt16(offsetX), Convert.ToInt16(offsetY), headNumber);
            if (! result) {
               throwError("Set_Gain_N");
            }
         }
      }

      public void SetMaxCounts(int counts) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            // The count is passed as a full int with no conversion.
            bool result = Api.Set_Max_Counts(counts);
            if (! result) {
               throwError("Set_Max_Counts");
            }
         }
      }

      public void SetMode(ModeMask mode) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            // The enum is converted through its numeric value, so a combined flag value must still
            // fit in 16 unsigned bits.
            bool result = Api.Set_Mode(Convert.ToUInt16(mode));
            if (! result) {
               throwError("Set_Mode");
            }
         }
      }

      public void SetLaserMode(LaserMode mode) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Set_Laser_Mode(Convert.ToUInt16(mode));
            if (! result) {
               throwError("Set_Laser_Mode");
            }
         }
      }

      public void SetSpeed(double jumpSpeed, double markSpeed) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Set_Speed(jumpSpeed, markSpeed);
            if (! result) {
               throwError("Set_Speed");
            }
         }
      }

      public void SetStartList1() {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Set_Start_List_1();
            if (! result) {
               throwError("Set_Start_List_1");
            }
         }
      }

      public void SetStartList2() {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Set_Start_List_2();
            if (! result) {
               throwError("Set_Start_List_2");
            }
         }
      }

      public void SetYAGParameter(int prescaler) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Set_YAG_Parameter(Convert.ToUInt16(prescaler));
            if (! result) {
               throwError("Set_YAG_Parameter");
            }
         }
      }

      /// <summary>
      /// Start Loop for waiting for external start (signal on TTL-Line J5/Pin 11) or Counter Value(See WaitForCounterValueEx).
      /// </summary>
      public void StartLoop() {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Start_Loop();
            if (! result) {
               throwError("Start_Loop");
            }
         }
      }

      /// <summary>
      /// Interrupt marking of a list before end is reached.
      /// </summary>
      public void StopExecution() {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Stop_Execution();
            if (! result) {
               throwError("Stop_Execution");
            }
         }
      }

      /// <summary>
      /// Stop laser, laser output is inactive (laser stays on)
      /// </summary>
      public void StopExecutionNoClear() {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Stop_Execution_NoClear();
            if (! result) {
               throwError("Stop_Execution_NoClear");
            }
         }
      }

      /// <summary>
      /// Write digital ANALOG value (8Bit; 0-255) to D/A (X) converter.
      /// </summary>
      public void WriteDA(int value) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Write_DA(Convert.ToUInt16(value));
            if (! result) {
               throwError("Write_DA");
            }
         }
      }

      /// <summary>
      /// Write digital ANALOG value (8Bit; 0-255) to D/A (Y) converter.
      /// </summary>
      public void WriteDA2(int value) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Write_DA2(Convert.ToUInt16(value));
            if (! result) {
               throwError("Write_DA2");
            }
         }
      }

      /// <summary>
      /// Write digital ANALOG value (16Bit; 0-65535) to D/A (X) converter.
      /// </summary>
      public void WriteDA16Bit(int value) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Write_DA_16Bit(Convert.ToUInt16(value));
            if (! result) {
               throwError("Write_DA_16Bit");
            }
         }
      }

      /// <summary>
      /// Write digital ANALOG value (16Bit; 0-65535) to D/A (Y) converter.
      /// </summary>
      public void WriteDA216Bit(int value) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Write_DA2_16Bit(Convert.ToUInt16(value));
            if (! result) {
               throwError("Write_DA2_16Bit");
            }
         }
      }

      /// <summary>
      /// Stores a stand-alone application program in the card's reserved EEPROM. Program will be executed on next power-up.
      /// To start this function without external hardware, execute this function, turn off the power and turn it on again.
      /// </summary>
      public void MakeBootProgram(string fileName) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Make_Boot_Program(fileName);
            if (! result) {
               throwError("Make_Boot_Program");
            }
         }
      }

      /// <summary>
      /// Loop from "current list" to start of list 1 or 2.
      /// </summary>
      /// <param name="targetList">1 or 2</param>
      public void LoopToStartList(int targetList) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            // targetList is passed as signed 16-bit. The documented values 1 and 2 are not checked
            // here.
            bool result = Api.Loop_To_Start_List(Convert.ToInt16(targetList));
            if (!result) {
               throwError("Loop_To_Start_List");
            }
         }
      }

      /// <summary>
      /// Jump from "current list" to start of list 1 or 2.
      /// </summary>
      /// <param name="targetList">1 or 2</param>
      public void JumpToStartList(int targetList) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Jump_To_Start_List(Convert.ToInt16(targetList));
            if (!result) {
               throwError("Jump_To_Start_List");
            }
         }
      }

      /// <summary>
      /// Copies the file from host to card disk, the complete path with filename must be specified.
      /// </summary>
      public void CopyFileToTargetDisk(string fileName) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Copy_File_To_Target_Disk(fileName);
            if (!result) {
               throwError("Copy_File_To_Target_Disk");
            }
         }
      }

      /// <summary>
      /// Copies the file from card disk to host, the complete path with filename must be specified.
      /// </summary>
      public void CopyFileFromTargetDisk(string fileName) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Copy_File_From_Target_Disk(fileName);
            if (!result) {
               throwError("Copy_File_From_Target_Disk");
            }
         }
      }

      /// <summary>
      /// Deletes a file on the card disk, the complete path with filename must be specified.
      /// </summary>
      public void DeleteFileOnTargetDisk(string fileName) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Delete_File_On_Target_Disk(fileName);
            if (!result) {
               throwError("Delete_File_On_Target_Disk");
            }
         }
      }

      public int GetSystemStatus() {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            // The status comes straight from the native call with no error check.
            return Api.Get_System_Status();
         }
      }

      public void SetAutoJumpDelayList(int delay, int length) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Set_Auto_Jump_Delay_List(Convert.ToUInt16(delay), Convert.ToUInt16(length));
            if (! result) {
               throwError("Set_Auto_Jump_Delay_List");
            }
         }
      }

      /// <returns>
      /// 0: scan head XY2-50
      /// -1: none
      /// 1: scan head XY2-50
      /// 101: scan head XY2-100 with 16Bit Interface
      /// </returns>
      public int GetIdentEx() {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            // The identifier is widened to int with no error check.
            return Convert.ToInt32(Api.Get_Ident_Ex());
         }
      }

      public ModeMask GetModeMask() {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            UInt16 modeMask;
            // This native call signals success with 0, unlike the true/false results around it.
            int result = Api.Get_Mode_Mask(out modeMask);
            if (result != 0) {
               throwError("Get_Mode_Mask");
            }
            // The raw mask is cast to ModeMask as it is, so bits with no enum name are kept.
            return (ModeMask)modeMask;
         }
      }

      public void SetHeadRotation(int headNumber, double degrees) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            // The angle comes first and the head number second, the reverse of this method's
            // parameter order.
            bool result = Api.Set_Head_Rot(degrees, headNumber);
            if (! result) {
               throwError("Set_Head_Rot");
            }
         }
      }

      public void ClearScanComplete() {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Clear_Scan_Complete();
            if (! result) {
               throwError("Clear_Scan_Complete");
            }
         }
      }

      public void FieldJump(int positionX, int positionY) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Field_Jump(Convert.ToInt16(positionX), Convert.ToInt16(positionY));
            if (!result) {
               throwError("Field_Jump");
            }
         }
      }

      public void HomeJump(int positionX, int positionY) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Home_Jump(Convert.ToInt16(positionX), Convert.ToInt16(positionY));
            if (!result) {
               throwError("Home_Jump");
            }
         }
      }

      public void JumpAbs(int positionX, int positionY) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Jump_Abs(Convert.ToInt16(positionX), Convert.ToInt16(positionY));
            if (!result) {
               throwError("Jump_Abs");
            }
         }
      }

      public void ResetJumpList(int positionX, int positionY) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Reset_Jump_List(Convert.ToInt16(positionX), Convert.ToInt16(positionY));
            if (!result) {
               throwError("Reset_Jump_List");
            }
         }
      }

      public void ResetJumpListRel(int deltaX, int deltaY) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Reset_Jump_List_Rel(Convert.ToInt16(deltaX), Convert.ToInt16(deltaY));
            if (!result) {
               throwError("Reset_Jump_List_Rel");
            }
         }
      }

      public void SetHeadMask(int headNumber) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Set_Head_Mask(Convert.ToUInt16(headNumber));
            if (!result) {
               throwError("Set_Head_Mask");
            }
         }
      }

      /// <summary>
      /// Examines which heads are masked or multiplexed
      /// </summary>
      /// <returns>
      /// bit i=1: head i is masked
      /// </returns>
      public int GetHeadMask() {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            // The mask is returned without an error check. Bit i set means head i is masked.
            return Api.Get_Head_Mask();
         }
      }

      #region laser control and timing functions
      /// <summary>
      /// Immediate laser deactivation, no ramp/delay processing.
      /// </summary>
      public void StopLaserManually() {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Stop_Laser_Manually();
            if (!result) {
               throwError("Stop_Laser_Manually");
            }
         }
      }

      /// <summary>
      /// Immediate laser activation, no ramp/delay processing.
      /// </summary>
      public void StartLaserManually() {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Start_Laser_Manually();
            if (!result) {
               throwError("Start_Laser_Manually");
            }
         }
      }

      /// <param name="delay"> 50-3000 µs</param>
      public void LaserOn(int delay) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Laser_On(Convert.ToUInt16(delay));
            if (! result) {
               throwError("Laser_On");
            }
         }
      }

      /// <param name="delay">50-3000 µs</param>
      public void LaserOff(int delay) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Laser_Off(Convert.ToUInt16(delay));
            if (! result) {
               throwError("Laser_Off");
            }
         }
      }

      /// <param name="delay">up to 65535 µs</param>
      public void LongDelay(int delay) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Long_Delay(Convert.ToUInt16(delay));
            if (! result) {
               throwError("Long_Delay");
            }
         }
      }
      #endregion

      #region 'list functions'
      public void JumpRel(int deltaX, int deltaY) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            // Relative moves are signed 16-bit. A delta outside -32768 to 32767 throws
            // OverflowException.
            bool result = Api.Jump_Rel(Convert.ToInt16(deltaX), Convert.ToInt16(deltaY));
            if (!result) {
               throwError("Jump_Rel");
            }
         }
      }

      public void MarkRel(int deltaX, int deltaY) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Mark_Rel(Convert.ToInt16(deltaX), Convert.ToInt16(deltaY));
            if (!result) {
               throwError("Mark_Rel");
            }
         }
      }

      public void PolARel(int deltaX, int deltaY) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.PolA_Rel(Convert.ToInt16(deltaX), Convert.ToInt16(deltaY));
            if (!result) {
               throwError("PolA_Rel");
            }
         }
      }

      public void PolBRel(int deltaX, int deltaY) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.PolB_Rel(Convert.ToInt16(deltaX), Convert.ToInt16(deltaY));
            if (!result) {
               throwError("PolB_Rel");
            }
         }
      }

      public void PolCRel(int deltaX, int deltaY) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.PolC_Rel(Convert.ToInt16(deltaX), Convert.ToInt16(deltaY));
            if (!result) {
               throwError("PolC_Rel");
            }
         }
      }

      public void MarkAbs(int positionX, int positionY) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Mark_Abs(Convert.ToInt16(positionX), Convert.ToInt16(positionY));
            if (!result) {
               throwError("Mark_Abs");
            }
         }
      }

      public void PolAAbs(int positionX, int positionY) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.PolA_Abs(Convert.ToInt16(positionX), Convert.ToInt16(positionY));
            if (! result) {
               throwError("PolA_Abs");
            }
         }
      }

      public void PolBAbs(int positionX, int positionY) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.PolB_Abs(Convert.ToInt16(positionX), Convert.ToInt16(positionY));
            if (!result) {
               throwError("PolB_Abs");
            }
         }
      }

      public void PolCAbs(int positionX, int positionY) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.PolC_Abs(Convert.ToInt16(positionX), Convert.ToInt16(positionY));
            if (!result) {
               throwError("PolC_Abs");
            }
         }
      }

      /// <summary>
      /// Set Step Period of all scanner movements and all lists.
      /// </summary>
      public void SetDelays(int stepPeriod, int jumpDelay, int markDelay, int polyDelay,
            int laserOffDelay, int laserOnDelay, int t1, int t2, int t3) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            // All nine values are converted before the library is called. One value out of 16-bit
            // range throws OverflowException and none of the delays are sent.
            bool result = Api.Set_Delays(
               Convert.ToUInt16(stepPeriod), Convert.ToUInt16(jumpDelay), Convert.ToUInt16(markDelay), Convert.ToUInt16(polyDelay),
               Convert.ToUInt16(laserOffDelay), Convert.ToUInt16(laserOnDelay), Convert.ToUInt16(t1), Convert.ToUInt16(t2), Convert.ToUInt16(t3));
            if (!result) {
               throwError("Set_Delays");
            }
         }
      }

      /// <summary>
      /// "list_functions"
      /// Set Step Period of all scanner movements
      /// </summary>
      public void SetDelays1_2(int stepPeriod, int jumpDelay) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Set_Delays_1_2(Convert.ToUInt16(stepPeriod), Convert.ToUInt16(jumpDelay));
            if (!result) {
               throwError("Set_Delays_1_2");
            }
         }
      }

      public void SetDelays3_4(int markDelay, int polyDelay) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Set_Delays_3_4(Convert.ToUInt16(markDelay), Convert.ToUInt16(polyDelay));
            if (!result) {
               throwError("Set_Delays_3_4");
            }
         }
      }

      public void SetDelays5_6(int laserOffDelay, int laserOnDelay) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Set_Delays_5_6(Convert.ToUInt16(laserOffDelay), Convert.ToUInt16(laserOnDelay));
            if (!result) {
               throwError("Set_Delays_5_6");
            }
         }
      }

      /// <param name="t1">30-500 µs</param>
      /// <param name="t2">10-200 µs</param>
      public void SetDelays7_8(int t1, int t2) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Set_Delays_7_8(Convert.ToUInt16(t1), Convert.ToUInt16(t2));
            if (!result) {
               throwError("Set_Delays_7_8");
            }
         }
      }

      public void SetDelays9_10(int t3, int t4) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Set_Delays_9_10(Convert.ToUInt16(t3), Convert.ToUInt16(t4));
            if (!result) {
               throwError("Set_Delays_9_10");
            }
         }
      }

      /// <summary>
      /// Set end of list of current list
      /// </summary>
      public void SetEndOfList() {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Set_End_Of_List();
            if (!result) {
               throwError("Set_End_Of_List");
            }
         }
      }

      /// <summary>
      /// Writes digital ANALOG value (8Bit; 0-255) to the X channel D/A converter
      /// of the current list .
      /// </summary>
      public void WriteDAList(int value) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Write_DA_List(Convert.ToUInt16(value));
            if (! result) {
               throwError("Write_DA_List");
            }
         }
      }

      public void WriteDA16BitList(int value) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Write_DA_16Bit_List(Convert.ToUInt16(value));
            if (! result) {
               throwError("Write_DA_16Bit_List");
            }
         }
      }

      public void WritePortList(CardAddressOffset offset, int value) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            // The offset enum and the value are each narrowed to 16 bits unsigned.
            bool result = Api.Write_Port_List(Convert.ToUInt16(offset), Convert.ToUInt16(value));
            if (! result) {
               throwError("Write_Port_List");
            }
         }
      }

      public void SetWobbleList(int width, int period) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Set_Wobble_List(Convert.ToUInt16(width), Convert.ToUInt16(period));
            if (! result) {
               throwError("Set_Wobble_List");
            }
         }
      }
      #endregion

      #region timing functions
      public void WaitForExternalStart() {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Wait_For_External_Start();
            if (! result) {
               throwError("Wait_For_External_Start");
            }
         }
      }

      public void WaitForCounterValue(int value) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            // The counter value is passed as a full int with no conversion.
            bool result = Api.Wait_For_Counter_Value_Ex(value);
            if (! result) {
               throwError("Wait_For_Counter_Value_Ex");
            }
         }
      }

      public void MarkImmediately() {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Mark_Immediately();
            if (! result) {
               throwError("Mark_Immediately");
            }
         }
      }
      #endregion

      public void PutBitmaplineList(int beginX, int beginY, int endX, int endY, UInt16[] delays) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            // The count sent to the library is the array length. A null array throws
            // NullReferenceException, and an array longer than 65535 throws OverflowException.
            bool result = Api.Put_Bitmapline_List(
               Convert.ToInt16(beginX), Convert.ToInt16(beginY), Convert.ToInt16(endX), Convert.ToInt16(endY), delays, Convert.ToUInt16(delays.Length));
            if (! result) {
               throwError("Put_Bitmapline_List");
            }
         }
      }

      public void PutBitmaplineList(int beginX, int beginY, int endX, int endY, UInt16[] values, int bitmapAlgorithmSelect) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            // This works like the overload above, and bitmapAlgorithmSelect must also fit in 16
            // unsigned bits.
            bool result = Api.Put_Bitmapline_List_Ex(
               Convert.ToInt16(beginX), Convert.ToInt16(beginY), Convert.ToInt16(endX), Convert.ToInt16(endY), values, Convert.ToUInt16(values.Length), Convert.ToUInt16(bitmapAlgorithmSelect));
            if (! result) {
               throwError("Put_Bitmapline_List_Ex");
            }
         }
      }

      /// <summary>
      /// Changes digital gain factors of the current list.
      /// </summary>
      /// <param name="gainX">range = -32768.0...32768.0</param>
      /// <param name="gainY">range = -32768.0...32768.0</param>
      public void SetGainList(double gainX, double gainY) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            // Each gain is cast to float. A float has about 7 significant digits, so for example
            // 1.123456789 becomes roughly 1.1234568.
            bool result = Api.Set_Gain_List((float)gainX, (float)gainY);
            if (! result) {
               throwError("Set_Gain_List");
            }
         }
      }

      public void SetZPositionList(double positionZ) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            // The position is cast to float and narrowed the same way as in SetZPosition.
            bool result = Api.Set_ZPosition_List((Single)positionZ);
            if (! result) {
               throwError("Set_ZPosition_List");
            }
         }
      }

      /// <summary>
      /// Changes laser modulation mode of current list.
      /// </summary>
      public void SetLaserModeList(LaserMode mode) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Set_Laser_Mode_List(Convert.ToUInt16(mode));
            if (! result) {
               throwError("Set_Laser_Mode_List");
            }
         }
      }
      #region arc

      /// <summary>
      /// Marks an circle-arc with the active head from the current position
      /// relative to an absolute arc center position.
      /// </summary>
      /// <param name="angle">&lt; 0.0: Clockwise; &gt; 0.0: Counter-clockwise</param>
      public void ArcAbs(int centreX, int centreY, Double angle, int segmentsNumber) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            // The centre is signed 16-bit and the segment count is unsigned 16-bit. The angle sign
            // gives the direction and is passed unchanged.
            bool result = Api.Arc_Abs(Convert.ToInt16(centreX), Convert.ToInt16(centreY), angle, Convert.ToUInt16(segmentsNumber));
            if (! result) {
               throwError("Arc_Abs");
            }
         }
      }

      /// <summary>
      /// Marks an circle-arc with the active head from the current position
      /// relative to an relative arc center position.
      /// </summary>
      /// <param name="angle">&lt; 0.0: Clockwise; &gt; 0.0: Counter-clockwise</param>
      public void ArcRel(int centreX, int centreY, Double angle, int segmentsNumber) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Arc_Rel(Convert.ToInt16(centreX), Convert.ToInt16(centreY), angle, Convert.ToUInt16(segmentsNumber));
            if (! result) {
               throwError("Arc_Rel");
            }
         }
      }
      #endregion

      #region bmp
      public void SetBmpWhitePixelThreshold(int value) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            // Signed 16-bit, so the value must be between -32768 and 32767.
            bool result = Api.Set_BmpWhitePixelThreshold(Convert.ToInt16(value));
            if (! result) {
               throwError("Set_BmpWhitePixelThreshold");
            }
         }
      }

      public void SetBmpMaxPixelValue(int value) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Set_BmpMaxPixelValue(Convert.ToInt16(value));
            if (! result) {
               throwError("Set_BmpMaxPixelValue");
            }
         }
      }

      public void SetBmpLineShiftCorrection(double enable) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            // The enable flag is passed to the library as a double.
            bool result = Api.Set_BmpLineShiftCorrection(enable);
            if (! result) {
               throwError("Set_BmpLineShiftCorrection");
            }
         }
      }

      public void BmpLineLeftToRight(bool enable) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.BmpLine_LeftToRight(enable);
            if (! result) {
               throwError("BmpLine_LeftToRight");
            }
         }
      }

      public void SetBmpNumberOfLines(int linesNumber) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            // A negative line count throws OverflowException from Convert.ToUInt32.
            bool result = Api.Set_BmpNumberOfLines(Convert.ToUInt32(linesNumber));
            if (! result) {
               throwError("Set_BmpNumberOfLines");
            }
         }
      }
      #endregion

      /// <summary>
      /// Automatic Segmentation. When enabled, Scanlab decides if a line will be marked on the fly (dynamic marking)
      /// or if a jump-focus wobble-delay-mark-jump-focus-wobble-delay-sequence will be processed.
      /// The angle to decide this is programmable and per default 5 degrees.
      /// </summary>
      public void SetAutoSegmentation(bool enable, int breakAngleDegrees) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            // The angle must fit in 16 unsigned bits. A negative angle throws OverflowException.
            bool result = Api.SetAutoSegmentation(enable, Convert.ToUInt16(breakAngleDegrees));
            if (! result) {
               throwError("SetAutoSegmentation");
            }
         }
      }

      /// <summary>
      /// Set timer base clock for laser and marking lists
      /// </summary>
      public void SetLMTimerUnit(TimerUnitSelector unitID) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Set_LM_Timer_Unit(Convert.ToUInt16(unitID));
            if (! result) {
               throwError("Set_LM_Timer_Unit");
            }
         }
      }

      /// <summary>
      /// Changes digital edge level of the current list.
      /// </summary>
      public void SetEdgeLevel(int edgeLevel) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Set_Edge_Level(Convert.ToUInt16(edgeLevel));
            if (! result) {
               throwError("Set_Edge_Level");
            }
         }
      }

      public void LoadVarPolyDelayTable(string fileName) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Load_Var_Poly_Delay_Table(fileName);
            if (! result) {
               throwError("Load_Var_Poly_Delay_Table");
            }
         }
      }

      /// <summary>
      /// Transmit and immediately receive 16bit commands from XY2-100 scanhead.
      /// Return values contain fast error feedback from the head.
      /// </summary>
      public void XY2100EnhTransceive(int headNumber, XY2_100_ChannelSelect channelSelect, int commandPacketX, int commandPacketY, int commandPacketZ,
            out int bufferX, out int bufferY, out int bufferZ) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();
            // Every packet and the channel are narrowed to 16 unsigned bits before the call. The
            // native call fills the three answer buffers as ints.
            bool result = Api.XY2100Enh_Transceive(Convert.ToUInt16(headNumber), Convert.ToUInt16(channelSelect), Convert.ToUInt16(commandPacketX), Convert.ToUInt16(commandPacketY), Convert.ToUInt16(commandPacketZ),
               out bufferX, out bufferY, out bufferZ);
            if (! result) {
               throwError("XY2100Enh_Transceive");
            }
         }
      }

      /// <summary>
      /// Transmit single 16bit word commands to a 16bit scanhead.
      /// 16bit commands are buffered inside ObneLin software and transmitted
      /// when the preceding trajectory is performed.
      /// This allows advanced settings like head position, focus position
      /// and object segmentation number to be set together with a trajectory.
      /// The function call returns immediately, independed from the processing of the data.
      /// </summary>
      /// <param name="channelSelect">The channel where the packet will be transmitted</param>
      public void XY2100EnhTransmit(int headNumber, XY2_100_ChannelSelect channelSelect,
            int XCommandPacket, int YCommandPacket, int ZCommandPacket) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.XY2100Enh_Transmit(Convert.ToUInt16(headNumber), Convert.ToUInt16(channelSelect), Convert.ToUInt16(XCommandPacket), Convert.ToUInt16(YCommandPacket), Convert.ToUInt16(ZCommandPacket));
            if (! result) {
               throwError("XY2100Enh_Transmit");
            }

         }
      }

      /// <summary>
      /// Transmit single 16Bit word commands to a 16Bit scanhead.
      /// 16Bit commands are buffered inside OBNELIN software and transmitted
      /// when the preceding trajectory is performed.
      /// This function allows to send different commands to all axes.
      /// The function call returns immediately, independent of the processing of the data.
      /// </summary>
      /// <param name="channelSelect">he channel where the packet will be transmitted</param>
      public void XY2100EnhTransmitList(int headNumber, XY2_100_ChannelSelect channelSelect, int command) {
         // This sends the same command word on all three axes. Example: command 5 becomes X = 5, Y
         // = 5 and Z = 5 in the five-argument overload. The lock is taken by that overload, not
         // here.
         XY2100EnhTransmitList(headNumber, channelSelect, command, command, command);
      }

      /// <summary>
      /// Transmit single 16bit word commands to a 16bit scanhead.
      /// 16bit commands are buffered inside ObneLin software and transmitted
      /// when the preceding trajectory is performed.
      /// This function allows to send different commands to all axes.
      /// The function call returns immediately, independent of the processing of the data.
      /// </summary>
      /// <param name="channelSelect">he channel where the packet will be transmitted</param>
      public void XY2100EnhTransmitList(int headNumber, XY2_100_ChannelSelect channelSelect,
            int XCommandPacket, int YCommandPacket, int ZCommandPacket) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.XY2100Enh_Transmit_List(Convert.ToUInt16(headNumber), Convert.ToUInt16(channelSelect), Convert.ToUInt16(XCommandPacket), Convert.ToUInt16(YCommandPacket), Convert.ToUInt16(ZCommandPacket));
            if (! result) {
               throwError("XY2100Enh_Transmit_List");
            }
         }
      }

      /// <summary>
      /// Force exit of 16bit scanhead command transceive mode.
      /// This function fills up the command buffer of the head to ensure proper exit.
      /// </summary>
      public void XY2100EnhExitEnhancedMode(int headNumber) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.XY2100Enh_Exit_Enhanced_Mode(Convert.ToUInt16(headNumber));
            if (! result) {
               throwError("XY2100Enh_Exit_Enhanced_Mode");
            }
         }
      }

      /// <returns>
      /// 1: if 8 bit command word version
      /// 2: if 16 bit version
      /// </returns>
      public int GetCPUType() {
         // This runs with no lock and no card check, so it works before Initialize.
         return Api.Get_CPU_Type();
      }

      /// <summary>
      /// Can be used to distingush from normal program terminstion and abortion after user
      /// request with mouse or keyboard.
      /// </summary>
      public void StartManualOperation() {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Start_Manual_Operation();
            if (!result) {
               throwError("Start_Manual_Operation");
            }
         }
      }

      /// <summary>
      /// Ends the manual operation.
      /// </summary>
      public void StopManualOperation() {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Stop_Manual_Operation();
            if (!result) {
               throwError("Stop_Manual_Operation");
            }
         }
      }

      public void PolAAbs3D(int positionX, int positionY, int positionZ, int value) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            // The X, Y and Z positions and the value are each narrowed to signed 16-bit before the
            // library is called.
            bool result = Api.PolA_Abs_3D(Convert.ToInt16(positionX), Convert.ToInt16(positionY), Convert.ToInt16(positionZ), Convert.ToInt16(value));
            if (!result) {
               throwError("PolA_Abs_3D");
            }
         }
      }

      public void PolBAbs3D(int positionX, int positionY, int positionZ, int value) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.PolB_Abs_3D(Convert.ToInt16(positionX), Convert.ToInt16(positionY), Convert.ToInt16(positionZ), Convert.ToInt16(value));
            if (!result) {
               throwError("PolB_Abs_3D");
            }
         }
      }

      public void PolCAbs3D(int positionX, int positionY, int positionZ, int value) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.PolC_Abs_3D(Convert.ToInt16(positionX), Convert.ToInt16(positionY), Convert.ToInt16(positionZ), Convert.ToInt16(value));
            if (!result) {
               throwError("PolC_Abs_3D");
            }
         }
      }

      public void JumpAbs3D(int positionX, int positionY, int positionZ, int value) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Jump_Abs_3D(Convert.ToInt16(positionX), Convert.ToInt16(positionY), Convert.ToInt16(positionZ), Convert.ToInt16(value));
            if (!result) {
               throwError("Jump_Abs_3D");
            }
         }
      }

      /// <summary>
      /// Can be used to direct command output into a file instead of on-line download to scanner system
      /// </summary>
      public void OutputToFile(string fileName) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Output_To_File(fileName);
            if (!result) {
               throwError("Output_To_File");
            }
         }
      }

      public void MarkAbs3D(int positionX, int positionY, int positionZ, int value) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Mark_Abs_3D(Convert.ToInt16(positionX), Convert.ToInt16(positionY), Convert.ToInt16(positionZ), Convert.ToInt16(value));
            if (!result) {
               throwError("Mark_Abs_3D");
            }
         }
      }

      public void WriteDA2List(int value) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            // The value is passed as a full int. The other DA list writers narrow it to 16 bits.
            bool result = Api.Write_DA2_List(value);
            if (! result) {
               throwError("Write_DA2_List");
            }
         }
      }

      public void WriteDA216BitList(int value) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            bool result = Api.Write_DA2_16Bit_List(value);
            if (! result) {
               throwError("Write_DA2_16Bit_List");
            }
         }
      }

      /// <summary>
      /// Defines the increments of jumping to fulfill settling time constraints in current list.
      /// </summary>
      /// <param name="usStepPeriod">20..65535 µs</param>
      /// <param name="usJumpSize">1..65535 bits</param>
      public void SetJumpParametersList(int usStepPeriod, int usJumpSize) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            // This makes the same native call as SetJumpSpeed(int, int).
            bool result = Api.Set_Jump_Parameters_List(Convert.ToUInt16(usStepPeriod), Convert.ToUInt16(usJumpSize));
            if (! result) {
               throwError("Set_Jump_Parameters_List");
            }
         }
      }

      /// <summary>
      /// Set additional lag time for jumps and marks or a dedicated cards.
      /// </summary>
      /// <param name="time">-1000..1000 µs</param>
      public void SetLagTime(int time, int cardNumber) {
         lock (theDoor) {
            // setting global variables if not yet done  
            setActiveCard();

            // time goes through Convert.ToInt16 and reaches the library as its 16-bit two's
            // complement. cardNumber goes through Convert.ToUInt16, which throws OverflowException
            // for any negative value. The card number is passed to the library, while this
            // instance's card is still the one selected first.
            bool result = Api.Set_Lag_Time(unchecked((UInt16)Convert.ToInt16(time)), Convert.ToUInt16(cardNumber));
            if (! result) {
               throwError("Set_Lag_Time");
            }
         }
      }
   }
}
