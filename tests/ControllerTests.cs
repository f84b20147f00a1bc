/*
 * Exercises Controller on card numbers 0 and 1 in xUnit facts; each fact opens a card through
 * Card, drives one group of calls and checks the effect through ports, the status word, the
 * position or host files. List calls only queue their effect: positions and ports change once
 * ExecuteList1, ExecuteList2 or a restart runs the list, and several facts check both before and
 * after. Driver refusals surface as Exception, while values that cannot be narrowed throw
 * OverflowException first. HostFile writes into the working directory, so the file facts need it
 * writable and share it.
 */
using System;
using System.IO;
using Xunit;

// Controller and the card stand-in hold process-wide state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OBNELIN.SPICE1.Tests
{
   public class ControllerTests
   {
      // Read_Status bits (src/ReadStatus.cs).
      const int WriteList1 = 0x0001, WriteList2 = 0x0002, LaserOn = 0x0080, ScanComplete = 0x0100, ManualOperation = 0x0200;

      /// <summary>
      /// Returns a controller already initialized on the given card; the facts dispose it through
      /// using, so the card is stopped before the next fact.
      /// </summary>
      static Controller Card(int cardNumber = 0) {
         var controller = new Controller();
         controller.Initialize(cardNumber);
         return controller;
      }

      /// <summary>
      /// Flattens GetXYPos's out parameters into a tuple so a position compares with Assert.Equal
      /// in one step.
      /// </summary>
      static (int, int) Position(Controller controller) {
         controller.GetXYPos(out int x, out int y);
         return (x, y);
      }

      /// <summary>
      /// Creates or overwrites the named file in the working directory and returns its full path,
      /// the form the load calls take and CorrFileName reports.
      /// </summary>
      static string HostFile(string name, string text) {
         File.WriteAllText(name, text);
         return Path.GetFullPath(name);
      }

      [Fact]
      public void InitializeShutdownAndDisposeStartAndStopACard() {
         var controller = Card();
         // A non-zero value written before Shutdown lets the read after re-initialization show
         // that the card's port state was reset to 0.
         controller.WritePort(CardAddressOffset.PortA, 7);
         controller.Shutdown();
         // After Shutdown the controller holds no card, so calls fail in the wrapper with
         // InvalidOperationException rather than with a driver error.
         Assert.Throws<InvalidOperationException>(() => controller.ReadPort(CardAddressOffset.PortA));
         controller.Initialize(0, 1, 0x378, 0x37C, 1000);
         Assert.Equal(0, controller.ReadPort(CardAddressOffset.PortA));
         // Dispose stops the card just as Shutdown does.
         controller.Dispose();
         Assert.Throws<InvalidOperationException>(() => controller.ReadPort(CardAddressOffset.PortA));
      }

      [Fact]
      public void ErrorReportsGiveTheLastCodeAndItsText() {
         using (var controller = Card()) {
            // The driver refuses 4096 with code 3; the code and text are static, so they describe
            // the last call in the process, not one controller.
            Assert.Throws<Exception>(() => controller.SetT2(4096));
            Assert.Equal(3, Controller.GetLastErrorCode());
            Assert.Equal("value out of range", Controller.GetLastErrorMessage());
            // GetErrorMessage looks up text by code without that error having happened.
            Assert.Equal("no list open", Controller.GetErrorMessage(4));
            controller.SetT2(10);
            // A successful call resets the last error code to 0.
            Assert.Equal(0, Controller.GetLastErrorCode());
         }
      }

      [Fact]
      public void EachControllerReachesItsOwnCard() {
         using (var first = Card(0))
         using (var second = Card(1)) {
            first.WritePort(CardAddressOffset.PortA, 11);
            second.WritePort(CardAddressOffset.PortA, 22);
            Assert.Equal(11, first.ReadPort(CardAddressOffset.PortA));
            Assert.Equal(22, second.ReadPort(CardAddressOffset.PortA));
            // Shutting down card 0 leaves card 1's port value intact, so one controller's shutdown
            // only touches its own card.
            first.Shutdown();
            Assert.Equal(22, second.ReadPort(CardAddressOffset.PortA));
         }
      }

      [Fact]
      public void DelaysReachTheirOwnDriverCallsAndListTimingIsListed() {
         using (var controller = Card()) {
            // The names follow the Delay enum's numeric order, because (int)type indexes this
            // array; reordering either one breaks the match.
            string[] natives = { "Set_Auto_Delay", "Set_Jump_Delay", "Set_Mark_Delay", "Set_Poly_Delay", "Set_Laser_Off_Delay", "Set_Laser_On_Delay" };
            foreach (Delay type in Enum.GetValues(typeof(Delay))) {
               controller.SetDelay(type, 4095);
               // 4095 is accepted and 4096 refused; the exception's Source starts with the quoted
               // driver call name, which shows each Delay value reaches its own call.
               Assert.StartsWith("'" + natives[(int)type] + "'", Assert.Throws<Exception>(() => controller.SetDelay(type, 4096)).Source);
            }
            controller.SetDelay(Delay.LaserOnDelay, 120);
            controller.SetDelay(Delay.LaserOffDelay, 130);
            // Delays set outside a list take effect at once and read back from their own port
            // offsets.
            Assert.Equal(120, controller.ReadPort(CardAddressOffset.LaserOnDelay));
            Assert.Equal(130, controller.ReadPort(CardAddressOffset.LaserOffDelay));
            controller.SetT1(100);
            controller.SetT2(50);
            controller.SetT3(20);
            controller.SetMarkShift(10);
            controller.SetYAGParameter(2);
            controller.SetLMTimerUnit(TimerUnitSelector.LM1_2);
            // Multiplying by 0x5555 copies a two-bit value into each of the eight bit pairs of 16
            // bits, so ALL1_2 is ID1_2 repeated in every pair.
            Assert.Equal(TimerUnitSelector.ALL1_2, (TimerUnitSelector)((int)TimerUnitSelector.ID1_2 * 0x5555));
            controller.SetStartList1();
            controller.SetDelays(10, 100, 100, 50, 120, 130, 100, 50, 20);
            controller.SetDelays1_2(10, 100);
            controller.SetDelays3_4(100, 50);
            controller.SetDelays5_6(120, 130);
            controller.SetDelays7_8(100, 50);
            controller.SetDelays9_10(20, 30);
            controller.SetAutoJumpDelayList(100, 1000);
            controller.SetEndOfList();
            controller.ExecuteList1();
            // A run of timing calls leaves only ScanComplete set; WriteList1 is off once the list
            // has run.
            Assert.Equal(ScanComplete, controller.ReadStatus());
         }
      }

      [Fact]
      public void SpeedsAreStoredAndParametersGiveSizeOverPeriod() {
         using (var controller = Card()) {
            controller.SetJumpSpeed(500.0);
            controller.SetMarkSpeed(250.0);
            Assert.Equal(500.0, controller.GetJumpSpeed());
            Assert.Equal(250.0, controller.GetMarkSpeed());
            controller.SetSpeed(100.0, 50.0);
            // SetSpeed sets both speeds in one call, jump speed first.
            Assert.Equal((100.0, 50.0), (controller.GetJumpSpeed(), controller.GetMarkSpeed()));
            controller.SetJumpSpeed(20, 1000);
            // The two-argument forms give the second value over the first: 1000 / 20 = 50, then
            // 1000 / 40 = 25 and 300 / 20 = 15 below.
            Assert.Equal(50.0, controller.GetJumpSpeed());
            // These list variants change the speeds read back even though no list is open or run
            // here.
            controller.SetJumpParametersList(40, 1000);
            controller.SetMarkParametersList(20, 300);
            Assert.Equal((25.0, 15.0), (controller.GetJumpSpeed(), controller.GetMarkSpeed()));
            // A zero speed and a zero first parameter are both refused by throwing.
            Assert.Throws<Exception>(() => controller.SetJumpSpeed(0.0));
            Assert.Throws<Exception>(() => controller.SetMarkParametersList(0, 300));
         }
      }

      [Fact]
      public void FieldCalibrationReachesTheCardWithItsOwnRanges() {
         using (var controller = Card()) {
            controller.SetGain(1.0, 1.0, 10, -10);
            controller.SetGain(1, 1.1, 0.9, 0, 0);
            controller.SetGainX(1.2);
            controller.SetGainX(1, 1.2);
            controller.SetGainY(0.8);
            controller.SetGainY(1, 0.8);
            controller.SetOffset(Direction.X, -100);
            controller.SetOffset(Direction.Y, 100);
            controller.SetOffset(Direction.Z, 5);
            controller.SetOffset(1, Direction.X, -100);
            controller.SetOffset(1, Direction.Y, 100);
            // The overload with a head number takes 70000, while the one without it throws
            // OverflowException for the same Z value before the card is reached.
            controller.SetOffset(1, Direction.Z, 70000);
            Assert.Throws<OverflowException>(() => controller.SetOffset(Direction.Z, 70000));
            controller.SetRotation(90.0);
            controller.SetRotation2(45.0);
            controller.SetHeadRotation(1, 30.0);
            controller.SetDigGain(128);
            controller.SetDigGainEx(50.0);
            controller.SetDigGainEx2(75.0);
            // None of the calibration calls move the scanner, so the position stays at the origin.
            Assert.Equal((0, 0), Position(controller));
         }
      }

      [Fact]
      public void PortsAreReadAndWrittenAtTheirOffsets() {
         using (var controller = Card()) {
            controller.WritePort(CardAddressOffset.PortB, 0xBEEF);
            // PortB and SPIPowerPort read the same value, so the two names share one offset.
            Assert.Equal(0xBEEF, controller.ReadPort(CardAddressOffset.SPIPowerPort));
            controller.TestWritePort(CardAddressOffset.OptionBits, 5);
            // The test port calls use the same store as ReadPort and WritePort, as PortB read
            // through TestReadPort shows.
            Assert.Equal(5, controller.TestReadPort(CardAddressOffset.OptionBits));
            Assert.Equal(0xBEEF, controller.TestReadPort(CardAddressOffset.PortB));
            // 0x42 is not an accepted offset, and the read is refused.
            Assert.Throws<Exception>(() => controller.ReadPort((CardAddressOffset)0x42));
         }
      }

      [Fact]
      public void CorrectionFilesAreLoadedAndNamed() {
         using (var controller = Card()) {
            // Before any load the name for table 0 is empty.
            Assert.Equal("", controller.CorrFileName(0));
            string first = HostFile("first.ctb", "1"), second = HostFile("second.ctb", "2"), third = HostFile("third.ctb", "3");
            controller.LoadCorrectionFile(first);
            Assert.Equal(first, controller.CorrFileName(0));
            controller.LoadCorrectionFile(1, second);
            // Loads with a leading 1 also change what CorrFileName(0) reports.
            Assert.Equal(second, controller.CorrFileName(0));
            controller.LoadCorrectionFileEx(1, third);
            Assert.Equal(third, controller.CorrFileName(0));
            Assert.Throws<Exception>(() => controller.LoadCorrectionFile("missing.ctb"));
            // A failed load keeps the last loaded name.
            Assert.Equal(third, controller.CorrFileName(0));
         }
      }

      [Fact]
      public void TheCardsDiskTakesGivesAndDeletesFiles() {
         using (var controller = Card()) {
            string host = HostFile("disk.ctb", "table");
            // The file lands in a target-disk folder under the working directory under its bare
            // name; the load by that name then reports the copy's full path.
            controller.CopyFileToTargetDisk(host);
            controller.LoadCorrFileFromTargetDisk("disk.ctb");
            Assert.Equal(Path.GetFullPath("target-disk/disk.ctb"), controller.CorrFileName(0));
            File.Delete(host);
            // With the host file deleted, copying back restores it from the target disk with the
            // same text.
            controller.CopyFileFromTargetDisk(host);
            Assert.Equal("table", File.ReadAllText(host));
            controller.MakeBootProgram(host);
            // Deletion takes the host path but removes the target-disk file of the same name,
            // after which copying back fails.
            controller.DeleteFileOnTargetDisk(host);
            Assert.False(File.Exists("target-disk/disk.ctb"));
            Assert.Throws<Exception>(() => controller.CopyFileFromTargetDisk(host));
            Assert.Throws<Exception>(() => controller.MakeBootProgram("missing.out"));
         }
      }

      [Fact]
      public void FocusShifterParametersComeBackInTheirPlaces() {
         using (var controller = Card()) {
            // The named arguments put minZ before maxZ, while Get returns maxZ before minZ; the
            // assert follows Get's order.
            controller.SetFocusShifterParameters(1.5, 2.5, 0.1, 0.2, 0.3, minZ: -2, maxZ: 3, jumpDelay: 40);
            controller.GetFocusShifterParameters(out double gainX, out double gainY, out double factorA, out double factorB, out double factorC,
               out double maxZ, out double minZ, out int jumpDelay);
            Assert.Equal((1.5, 2.5, 0.1, 0.2, 0.3, 3.0, -2.0, 40), (gainX, gainY, factorA, factorB, factorC, maxZ, minZ, jumpDelay));
            // The file gives the eight values in Get's order, so 6 is maxZ and -6 is minZ.
            controller.LoadFocusShifterParameters(HostFile("focus.txt", "1 2 3 4 5 6 -6 7"));
            controller.GetFocusShifterParameters(out gainX, out gainY, out factorA, out factorB, out factorC, out maxZ, out minZ, out jumpDelay);
            Assert.Equal((1.0, 2.0, 3.0, 4.0, 5.0, 6.0, -6.0, 7), (gainX, gainY, factorA, factorB, factorC, maxZ, minZ, jumpDelay));
            controller.SetZPosition(12.4);
            // The fraction is dropped on the card: 12.4 reads back as 12.
            Assert.Equal(12, controller.ReadPort(CardAddressOffset.PositionZ));
            controller.SetTAxisFlag();
            controller.ResetTAxisFlag();
         }
      }

      [Fact]
      public void TheLaserStartsByHandOnlyWhileEnabled() {
         using (var controller = Card()) {
            // Starting the laser by hand is refused until EnableLaser, and again after
            // DisableLaser.
            Assert.Throws<Exception>(() => controller.StartLaserManually());
            controller.EnableLaser();
            controller.SetLaserMode(LaserMode.AutoPolyMode | LaserMode.NegLaserOnDelay);
            controller.AutoChange();
            controller.StartLaserManually();
            // Only the LaserOn bit is set while the laser runs by hand, and stopping clears it.
            Assert.Equal(LaserOn, controller.ReadStatus());
            controller.StopLaserManually();
            Assert.Equal(0, controller.ReadStatus());
            controller.DisableLaser();
            Assert.Throws<Exception>(() => controller.StartLaserManually());
         }
      }

      [Fact]
      public void ListsRunTheirMovesAndRunAgainUntilStopped() {
         using (var controller = Card()) {
            controller.SetStartList1();
            // Opening list 1 sets WriteList1 in the status.
            Assert.Equal(WriteList1, controller.ReadStatus());
            controller.JumpAbs(100, 100);
            controller.MarkAbs(200, 100);
            controller.MarkRel(0, 50);
            controller.PolAAbs(10, 10);
            controller.PolBAbs(20, 20);
            controller.PolCAbs(30, 30);
            controller.PolARel(1, 2);
            controller.PolBRel(1, 2);
            controller.PolCRel(1, 2);
            controller.JumpRel(-3, -6);
            controller.ResetJumpList(5, 5);
            controller.ResetJumpListRel(10, 20);
            controller.LaserOn(100);
            controller.LaserOff(100);
            controller.LongDelay(1000);
            controller.SetWobbleList(10, 100);
            controller.SetGainList(1.0, 1.0);
            controller.SetZPositionList(2.0);
            controller.SetLaserModeList(LaserMode.None);
            controller.LoopToStartList(1);
            controller.JumpToStartList(2);
            // List number 3 is refused as a jump target.
            Assert.Throws<Exception>(() => controller.JumpToStartList(3));
            controller.SetEndOfList();
            // Nothing has run yet, so the position is unchanged.
            Assert.Equal((0, 0), Position(controller));
            controller.ExecuteList1();
            // Traced: the polygon points end at (33, 36), JumpRel(-3, -6) gives (30, 30),
            // ResetJumpList sets (5, 5) and ResetJumpListRel adds (10, 20), giving (15, 25).
            Assert.Equal((15, 25), Position(controller));
            Assert.Equal(ScanComplete, controller.ReadStatus());

            controller.SetStartList2();
            // ScanComplete from list 1 stays set while list 2 is being written.
            Assert.Equal(WriteList2 | ScanComplete, controller.ReadStatus());
            controller.JumpRel(10, 0);
            controller.SetEndOfList();
            controller.ExecuteList2();
            Assert.Equal((25, 25), Position(controller));
            controller.RestartList2();
            // List 2 holds only a relative jump, so each restart moves another 10 in x.
            Assert.Equal((35, 25), Position(controller));
            controller.RestartList1();
            // List 1 ends with absolute resets, so running it again returns to (15, 25) wherever
            // it starts.
            Assert.Equal((15, 25), Position(controller));
            controller.StopExecutionNoClear();
            controller.RestartList2();
            // After StopExecutionNoClear list 2 still runs on restart, adding 10 to (15, 25).
            Assert.Equal((25, 25), Position(controller));
            controller.StopExecution();
            controller.RestartList2();
            // StopExecution leaves nothing for RestartList2 to run, so the position stays (25,
            // 25).
            Assert.Equal((25, 25), Position(controller));
         }
      }

      [Fact]
      public void ArcsTurnThePositionAboutTheirCentre() {
         using (var controller = Card()) {
            controller.SetStartList1();
            controller.JumpAbs(100, 0);
            controller.ArcAbs(0, 0, 90.0, 10);
            controller.SetEndOfList();
            controller.ExecuteList1();
            // Turning (100, 0) by 90 degrees about the origin gives (0, 100).
            Assert.Equal((0, 100), Position(controller));
            controller.SetStartList2();
            controller.ArcRel(-50, 0, -180.0, 10);
            controller.SetEndOfList();
            controller.ExecuteList2();
            // The relative centre is offset from the current point, (0, 100) + (-50, 0) = (-50,
            // 100); turning (0, 100) by -180 degrees about it gives (-100, 100).
            Assert.Equal((-100, 100), Position(controller));
         }
      }

      [Fact]
      public void Moves3DSetThePositionAndZ() {
         using (var controller = Card()) {
            controller.SetStartList1();
            controller.JumpAbs3D(1, 2, 3, 0);
            controller.MarkAbs3D(4, 5, 6, 0);
            controller.PolAAbs3D(7, 8, 9, 0);
            controller.PolBAbs3D(10, 11, 12, 0);
            controller.PolCAbs3D(13, 14, 15, 0);
            controller.SetEndOfList();
            controller.ExecuteList1();
            // The last 3D move sets x, y and the Z port: (13, 14) and 15.
            Assert.Equal((13, 14), Position(controller));
            Assert.Equal(15, controller.ReadPort(CardAddressOffset.PositionZ));
         }
      }

      [Fact]
      public void BitmapLinesEndAtTheirEndPoint() {
         using (var controller = Card()) {
            controller.SetBmpWhitePixelThreshold(200);
            controller.SetBmpMaxPixelValue(255);
            controller.SetBmpLineShiftCorrection(0.5);
            controller.BmpLineLeftToRight(true);
            controller.SetBmpNumberOfLines(2);
            controller.SetStartList1();
            controller.PutBitmaplineList(0, 0, 100, 0, new UInt16[] { 10, 20, 30 });
            controller.SetEndOfList();
            controller.ExecuteList1();
            // A bitmap line leaves the position at its end point, whatever its pixel count or
            // direction.
            Assert.Equal((100, 0), Position(controller));
            controller.SetStartList2();
            controller.PutBitmaplineList(100, 10, 0, 10, new UInt16[] { 255, 0 }, (int)BitmapAlgorithmSelector.Extended4);
            controller.SetEndOfList();
            controller.ExecuteList2();
            Assert.Equal((0, 10), Position(controller));
         }
      }

      [Fact]
      public void DirectMovesGoThereAtOnce() {
         using (var controller = Card()) {
            controller.GotoXYEx(10, -20);
            // Direct moves need no list, so the position changes at once.
            Assert.Equal((10, -20), Position(controller));
            controller.FieldJump(-30, 40);
            Assert.Equal((-30, 40), Position(controller));
            controller.HomeJump(5, 6);
            Assert.Equal((5, 6), Position(controller));
         }
      }

      [Fact]
      public void AnalogOutputsAreWrittenAtOnceAndFromLists() {
         using (var controller = Card()) {
            controller.WriteDA(100);
            controller.WriteDA2(200);
            Assert.Equal((100, 200), (controller.ReadPort(CardAddressOffset.AnalogOut1), controller.ReadPort(CardAddressOffset.AnalogOut2)));
            controller.WriteDA16Bit(60000);
            controller.WriteDA216Bit(65535);
            // The 16-bit writes reach the same two analog ports with their full values.
            Assert.Equal((60000, 65535), (controller.ReadPort(CardAddressOffset.AnalogOut1), controller.ReadPort(CardAddressOffset.AnalogOut2)));
            controller.SetStartList1();
            controller.WriteDAList(11);
            controller.WriteDA2List(22);
            controller.WritePortList(CardAddressOffset.PortC, 33);
            controller.SetEndOfList();
            // The port write is only queued, so PortC stays 0 until the list runs.
            Assert.Equal(0, controller.ReadPort(CardAddressOffset.PortC));
            controller.ExecuteList1();
            Assert.Equal((11, 22, 33), (controller.ReadPort(CardAddressOffset.AnalogOut1), controller.ReadPort(CardAddressOffset.AnalogOut2), controller.ReadPort(CardAddressOffset.PortC)));
            controller.SetStartList2();
            controller.WriteDA16BitList(44);
            controller.WriteDA216BitList(55);
            controller.SetEndOfList();
            controller.ExecuteList2();
            Assert.Equal((44, 55), (controller.ReadPort(CardAddressOffset.AnalogOut1), controller.ReadPort(CardAddressOffset.AnalogOut2)));
         }
      }

      [Fact]
      public void StatusAndIdentityDescribeTheCard() {
         Assert.True(Controller.GetDLLVersion() > 0);
         using (var controller = Card()) {
            Assert.Equal(2, controller.GetCPUType());
            Assert.Equal(101, controller.GetIdentEx());
            // GetVersion matches the value at the Version port offset.
            Assert.Equal(controller.GetVersion(), controller.ReadPort(CardAddressOffset.Version));
            Assert.True(controller.GetSPC1Version() > 0);
            Assert.Equal(0, controller.GetSystemStatus());
            controller.SetStartList1();
            controller.SetEndOfList();
            controller.ExecuteList1();
            Assert.Equal(ScanComplete, controller.ReadStatus());
            controller.ClearScanComplete();
            // ClearScanComplete clears the bit left by running the empty list.
            Assert.Equal(0, controller.ReadStatus());
         }
      }

      [Fact]
      public void ModeAndHeadMaskComeBack() {
         using (var controller = Card()) {
            controller.SetMode(ModeMask.YAG | ModeMask.MOTFModes);
            Assert.Equal(ModeMask.YAG | ModeMask.MOTFModes, controller.GetModeMask());
            controller.SetHeadMask(3);
            Assert.Equal(3, controller.GetHeadMask());
         }
      }

      [Fact]
      public void EachRunOfAListIsCounted() {
         using (var controller = Card()) {
            controller.SetMaxCounts(5);
            controller.StartLoop();
            controller.QuitLoop();
            controller.SetStartList1();
            controller.WaitForExternalStart();
            controller.WaitForCounterValue(3);
            controller.MarkImmediately();
            controller.SetEndOfList();
            // The wait calls inside the list do not hold it up; nothing has run yet, so the count
            // is 0.
            Assert.Equal(0, controller.GetCounts());
            controller.ExecuteList1();
            controller.RestartList1();
            // ExecuteList1 and RestartList1 each add one run, giving 2.
            Assert.Equal(2, controller.GetCounts());
         }
      }

      [Fact]
      public void ManualOperationShowsInTheStatus() {
         using (var controller = Card()) {
            controller.StartManualOperation();
            // Manual operation sets only its own status bit, and stopping it clears it.
            Assert.Equal(ManualOperation, controller.ReadStatus());
            controller.StopManualOperation();
            Assert.Equal(0, controller.ReadStatus());
         }
      }

      [Fact]
      public void XY2100PacketsReachTheSelectedChannels() {
         using (var controller = Card()) {
            controller.XY2100EnhTransmit(0, XY2_100_ChannelSelect.XY, 1, 2, 3);
            // Selecting XY writes X and Y and leaves Z at 0.
            Assert.Equal((1, 2, 0, 3), Transmitted(controller));
            controller.XY2100EnhTransceive(0, XY2_100_ChannelSelect.Z, 4, 5, 6, out int bufferX, out int bufferY, out int bufferZ);
            // Selecting Z returns only the Z buffer, holding 6; X and Y come back as 0.
            Assert.Equal((0, 0, 6), (bufferX, bufferY, bufferZ));
            // Only the Z channel changes, to 6; X and Y keep 1 and 2.
            Assert.Equal((1, 2, 6, 4), Transmitted(controller));
            controller.SetStartList1();
            controller.XY2100EnhTransmitList(0, XY2_100_ChannelSelect.All, 9);
            controller.XY2100EnhTransmitList(0, XY2_100_ChannelSelect.X, 7, 8, 8);
            controller.SetEndOfList();
            controller.ExecuteList1();
            // The All call sets each channel to 9, then the X call changes only X to 7, giving 7,
            // 9, 9.
            Assert.Equal((7, 9, 9, 1), Transmitted(controller));
            controller.XY2100EnhExitEnhancedMode(0);
            // Leaving enhanced mode zeroes the control port.
            Assert.Equal(0, controller.ReadPort(CardAddressOffset.XY2100EnhTxControl));
         }
      }

      static (int, int, int, int) Transmitted(Controller controller) {
         return (controller.ReadPort(CardAddressOffset.XY2100EnhTxX), controller.ReadPort(CardAddressOffset.XY2100EnhTxY),
            controller.ReadPort(CardAddressOffset.XY2100EnhTxZ), controller.ReadPort(CardAddressOffset.XY2100EnhTxControl));
      }

      [Fact]
      public void OutputToFileWritesListCommandsInsteadOfListingThem() {
         using (var controller = Card()) {
            string path = Path.GetFullPath("commands.txt");
            // From here list calls are written to the file as lines of the call name and its
            // arguments, and need no open list.
            controller.OutputToFile(path);
            controller.JumpAbs(1, 2);
            controller.ArcRel(3, 4, 90.5, 8);
            controller.SetEndOfList();
            Assert.Equal(new[] { "Jump_Abs 1 2", "Arc_Rel 3 4 90.5 8", "Set_End_Of_List" }, File.ReadAllLines(path));
            // Initialize ends file output: JumpAbs then fails with no list open, and the file
            // keeps its three lines.
            controller.Initialize(0);
            Assert.Throws<Exception>(() => controller.JumpAbs(5, 6));
            Assert.Equal(3, File.ReadAllLines(path).Length);
         }
      }

      [Fact]
      public void MarkingSettingsReachTheCard() {
         using (var controller = Card()) {
            controller.SetAutoSegmentation(true, 5);
            controller.SetEdgeLevel(1);
            controller.LoadVarPolyDelayTable(HostFile("poly.txt", "0 10"));
            // A missing table file is refused.
            Assert.Throws<Exception>(() => controller.LoadVarPolyDelayTable("missing.txt"));
            // The first lag value takes negative numbers, but a negative second value overflows
            // before the driver is called.
            controller.SetLagTime(-1000, 0);
            controller.SetLagTime(1000, 0);
            Assert.Throws<OverflowException>(() => controller.SetLagTime(0, -1));
         }
      }
   }
}
