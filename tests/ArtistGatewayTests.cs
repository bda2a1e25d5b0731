/*
 * Each test gets its own DataConnection: the constructor opens it and runs Artist.sql, and xUnit
 * calls Dispose after the test to close it.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using Xunit;

namespace DataAccessLayer.Tests
{
    public class ArtistGatewayTests : IDisposable
    {
        private readonly DataConnection dataConnection = new DataConnection();

        public ArtistGatewayTests()
        {
            dataConnection.Open();
            new SqlCommand(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Artist.sql")), dataConnection.Connection).ExecuteNonQuery();
        }

        public void Dispose() => dataConnection.Close();

        /// <summary>
        /// Insert leaves the new row's Id on the gateway, which the tests then pass to FindById.
        /// </summary>
        private ArtistGateway Insert(string name)
        {
            ArtistGateway artist = new ArtistGateway(dataConnection) { Name = name };
            artist.Insert();
            return artist;
        }

        [Fact]
        public void CloseEndsTheConnection()
        {
            dataConnection.Close();
            // Once the connection is closed, a lookup throws InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => new ArtistGateway(dataConnection).FindById(1));
        }

        [Fact]
        public void InsertedArtistIsFoundByItsId()
        {
            // An earlier row is inserted first, so the Id looked up is not the first one assigned.
            Insert("Nina Simone");
            ArtistGateway found = new ArtistGateway(dataConnection);
            Assert.True(found.FindById(Insert("Miles Davis").Id));
            Assert.Equal("Miles Davis", found.Name);
            // A null name still inserts and can be found.
            Assert.True(found.FindById(Insert(null).Id));
        }

        [Fact]
        public void DeletedArtistIsGone()
        {
            ArtistGateway artist = Insert("Nina Simone");
            Assert.True(artist.Delete());
            Assert.False(artist.FindById(artist.Id));
        }

        [Fact]
        public void FindByIdWithNoRowKeepsNameAndTakesTheId()
        {
            ArtistGateway artist = Insert("Nina Simone");
            // With no row for 42, FindById returns false but still stores 42 as Id and keeps the
            // earlier Name.
            Assert.False(artist.FindById(42));
            Assert.Equal("Nina Simone", artist.Name);
            Assert.Equal(42, artist.Id);
        }

        [Fact]
        public void DeleteBeforeAnyLookupOrInsertFindsNothing()
        {
            Insert("Nina Simone");
            // A gateway never given an Id deletes nothing even though a row exists.
            Assert.False(new ArtistGateway(dataConnection).Delete());
        }
    }
}
