/*
 * Holds a mutable row-and-column pair and event arguments that carry a byte array.
 */
using System;
using System.Windows.Forms;

namespace LCDDotMatrix {
    public class Ident{
        public int row;
        public int col;
        public Ident(int row, int col){
            this.row=row;
            this.col=col;
        }
    }
    public class ChangedEventArgs : EventArgs {
	
		public byte[] Chr;
		
		public ChangedEventArgs (byte[] chr) {
			// Keeps the caller's array itself, not a copy.
			Chr = chr;
		}
	}
}
