// Stand-in for the CnControls on-screen joystick asset (own code): the game's scripts name its namespace only in using lines.
namespace CnControls { }
