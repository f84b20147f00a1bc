/*
 * Checks how Controller reports failures. Driver refusals throw Exception with the code and text
 * in Message, and the driver call and wrapper method in Source. Values that cannot be narrowed
 * throw OverflowException without a driver call. After a failed Initialize, calls fail in the
 * wrapper; after another controller's Shutdown of the same card, the driver refuses them.
 */
using System;
using Xunit;

namespace OBNELIN.SPICE1.Tests
{
   public class ErrorTests
   {
      [Fact]
      public void ACardThatDoesNotExistLeavesTheControllerWithoutACard() {
         var controller = new Controller();
         var error = Assert.Throws<Exception>(() => controller.Initialize(9));
         Assert.Equal("ErrorCode 1: 'no such card'", error.Message);
         Assert.Equal("'Init_Scan_Card_Ex' called from OBNELIN.SPICE1.Controller.Initialize", error.Source);
         // A failed Initialize leaves no card, so later calls throw InvalidOperationException from
         // the wrapper.
         Assert.Throws<InvalidOperationException>(() => controller.SetT1(10));
      }

      [Fact]
      public void ShutdownAndDisposeWithoutACardDoNothing() {
         var error = Assert.Throws<Exception>(() => {
            using (var controller = new Controller()) {
               // Disposing after the failed Initialize adds no exception, so the initialization
               // error is the one that escapes.
               controller.Initialize(9);
            }
         });
         Assert.Equal("ErrorCode 1: 'no such card'", error.Message);
         var started = new Controller();
         started.Initialize(0);
         started.Shutdown();
         // Dispose after Shutdown does nothing more and does not throw.
         started.Dispose();
      }

      [Fact]
      public void ValuesTheCardRefusesThrowWithTheDriversCodeAndText() {
         using (var controller = new Controller()) {
            controller.Initialize(0);
            var error = Assert.Throws<Exception>(() => controller.SetDelay(Delay.MarkDelay, 4096));
            Assert.Equal("ErrorCode 3: 'value out of range'", error.Message);
            Assert.Equal("'Set_Mark_Delay' called from OBNELIN.SPICE1.Controller.SetDelay", error.Source);
            error = Assert.Throws<Exception>(() => controller.MarkRel(1, 1));
            Assert.Equal("ErrorCode 4: 'no list open'", error.Message);
            Assert.Equal("'Mark_Rel' called from OBNELIN.SPICE1.Controller.MarkRel", error.Source);
         }
      }

      [Fact]
      public void AValueThatDoesNotFitIsRefusedBeforeTheCardIsCalled() {
         using (var controller = new Controller()) {
            controller.Initialize(0);
            Assert.Throws<Exception>(() => controller.SetT1(4096));
            Assert.Throws<OverflowException>(() => controller.WritePort(CardAddressOffset.PortA, -1));
            // The overflow happens before the card is called, so the last error code is still 3
            // from SetT1.
            Assert.Equal(3, Controller.GetLastErrorCode());
         }
      }

      [Fact]
      public void ACardShutDownByAnotherControllerIsNotInitialized() {
         using (var first = new Controller())
         using (var second = new Controller()) {
            first.Initialize(0);
            second.Initialize(0);
            // Card 0 is shared: the second controller's Shutdown leaves the first one's calls
            // failing with code 2.
            second.Shutdown();
            Assert.Equal("ErrorCode 2: 'card not initialized'", Assert.Throws<Exception>(() => first.SetT1(10)).Message);
         }
      }
   }
}
