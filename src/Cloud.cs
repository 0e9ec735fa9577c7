/*
 * Stores a cloud's position and big flag, set through Initialise by the constructor.
 */
using System;



namespace Startron
{
   class Cloud
   {
      public Boolean big;
      public int x,y;
      public Cloud(int x, int y)
      {
         Initialise(x, y);
      }
      /// <summary>
      /// Calling this again moves an existing cloud and always clears big back to false.
      /// </summary>
      public void Initialise(int x, int y)
      {
         big = false;
         this.x = x;
         this.y = y;
      }
   }
}
