/*
 * Draws one closed square as list 1 on card 0 and runs it, then prints the card's position, status
 * word and version. Any exception, a bad argument included, is printed with its source and gives
 * exit code 1 instead of 0.
 */
using System;

namespace OBNELIN.SPICE1.Example
{
   /// <summary>
   /// Marks a square on card 0 through Controller. The side length in bits is the first argument
   /// (400 when none is given).
   /// </summary>
   public static class Program
   {
      public static int Main(string[] args) {
         try {
            int side = args.Length > 0 ? int.Parse(args[0]) : 400;
            using (var controller = new Controller()) {
               controller.Initialize(0);
               controller.EnableLaser();
               controller.SetSpeed(1000.0, 250.0);
               controller.SetDelay(Delay.LaserOnDelay, 100);
               controller.SetDelay(Delay.LaserOffDelay, 100);
               controller.SetStartList1();
               // Integer halving centres the square on the origin: with 400 the jump lands on
               // (-200, -200), and the four relative marks of plus or minus side bring it back
               // there.
               controller.JumpAbs(-side / 2, -side / 2);
               controller.MarkRel(side, 0);
               controller.MarkRel(0, side);
               controller.MarkRel(-side, 0);
               controller.MarkRel(0, -side);
               controller.SetEndOfList();
               controller.ExecuteList1();
               controller.GetXYPos(out int positionX, out int positionY);
               Console.WriteLine("Position: {0}, {1}", positionX, positionY);
               Console.WriteLine("Status: 0x{0:X4}", controller.ReadStatus());
               Console.WriteLine("Version: {0}", controller.GetVersion());
            }
            return 0;
         } catch (Exception exception) {
            Console.WriteLine("{0} ({1})", exception.Message, exception.Source);
            return 1;
         }
      }
   }
}
