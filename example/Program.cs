/*
 * Runs the Artist.sql script on an opened connection, then for each command-line argument inserts
 * an artist, reads it back by Id, deletes it and looks it up once more, sharing one connection
 * throughout.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using DataAccessLayer;

DataConnection dataConnection = new DataConnection();
dataConnection.Open();
new SqlCommand(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Artist.sql")), dataConnection.Connection).ExecuteNonQuery();
foreach (string name in args)
{
    ArtistGateway artist = new ArtistGateway(dataConnection) { Name = name };
    artist.Insert();
    Console.WriteLine($"Insert {name}: Id {artist.Id}");
    ArtistGateway found = new ArtistGateway(dataConnection);
    found.FindById(artist.Id);
    Console.WriteLine($"FindById: {found.Name}");
    Console.WriteLine($"Delete: {found.Delete()}");
    // The deleted row is looked up again, so this prints the lookup's result after Delete.
    Console.WriteLine($"FindById after Delete: {found.FindById(artist.Id)}");
}
dataConnection.Close();
