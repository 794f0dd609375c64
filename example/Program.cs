using System;

// Reads commands, one a line (see README), and prints what they show.
Escena.Registrar ();
Consola consola = new Consola ();
string linea;
while ((linea = Console.ReadLine ()) != null) {
	try {
		Console.Write (consola.Ejecutar (linea));
	} catch (Exception e) {
		Console.WriteLine ("error: " + (e.InnerException ?? e).Message);
	}
}
