/*
 * Opens the SQLite file DBTimer.db3 in a directory that each platform supplies through IConfig,
 * makes sure the Sesiones, Tiempo and Cosas tables exist, and offers insert, update, delete and a
 * date-sorted read. Each instance owns one connection, so callers create it in a using block and
 * dispose it when done.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SQLite.Net;
using Xamarin.Forms;


namespace dorlabex
{
    public class DataAccess : IDisposable
    {
        SQLiteConnection connection;

        public DataAccess()
        {
            IConfig config = DependencyService.Get<IConfig>();
            connection = new SQLiteConnection(config.Platform, System.IO.Path.Combine(config.DirectoryDB, "DBTimer.db3"));

            // CreateTable runs on every construction, but SQLite.Net only creates a table when it
            // is absent, so rows already stored stay in place.
            connection.CreateTable<Sesiones>();
            connection.CreateTable<Tiempo>();
            connection.CreateTable<Cosas>();
        }

        public void InsertTiempo(Tiempo tiempo)
        {
            connection.Insert(tiempo);
        }

        public void UpdateTiempo(Tiempo tiempo)
        {
            // Update and Delete find the row by its primary key, so the object must carry the key
            // it was stored with.
            connection.Update(tiempo);
        }

        public void DeleteTiempo(Tiempo tiempo)
        {
            connection.Delete(tiempo);
        }

        public void InsertSesiones(Sesiones sesiones)
        {
            connection.Insert(sesiones);
        }

        public void UpdateSesiones(Sesiones sesiones)
        {
            connection.Update(sesiones);
        }

        public void DeleteSesiones(Sesiones sesiones)
        {
            connection.Delete(sesiones);
        }

        public List<Tiempo> GetTiempos()
        {
            // The oldest Fecha comes first.
            return connection.Table<Tiempo>().OrderBy(c => c.Fecha).ToList();
        }

        public void Dispose()
        {
            connection.Dispose();
        }

    }
}
