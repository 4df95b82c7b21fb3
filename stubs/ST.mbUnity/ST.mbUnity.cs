// Stand-in for the ST.mbUnity helper asset (own code): the game's scripts name its namespace only in using lines.
namespace ST.mbUnity { }
