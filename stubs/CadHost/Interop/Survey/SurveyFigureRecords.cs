// Stand-in of the CAD host's survey database file: the host keeps a survey database's figures as
// records in Survey.sdb in the database's folder (its Path), where a plug-in may read and write them
// itself. Here it is an SQLite file with the tables and columns that the plug-ins read: Figure,
// FigureNode (a straight segment's node has Code 1, Double0 and Double1 its location and Double3 its
// direction; an arc's node Code 2 with its location), and Property. The stand-in writes them from the
// drawing's figures when it reads the drawing; a figure added to the drawing again is redrawn from them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;

namespace Autodesk.AECC.Interop.Survey
{
    internal static class SurveyFigureRecords
    {
        private static string FileOf(AeccSurveyProject project) => System.IO.Path.Combine(project.Path, "Survey.sdb");

        private static SqliteConnection Open(string file)
        {
            var connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = file }.ToString());
            connection.Open();
            return connection;
        }

        private static void Execute(SqliteConnection connection, string sql, params object[] values)
        {
            using (var command = new SqliteCommand(sql, connection))
            {
                foreach (var v in values) command.Parameters.Add(new SqliteParameter { Value = v });
                command.ExecuteNonQuery();
            }
        }

        /// <summary>The azimuth from one node to the next: radians, clockwise from north, in [0, 2π).</summary>
        private static double Azimuth(AeccSurveyFigureNode from, AeccSurveyFigureNode to)
        {
            var a = Math.Atan2(to.X - from.X, to.Y - from.Y);
            return a < 0 ? a + 2 * Math.PI : a;
        }

        /// <summary>Writes Survey.sdb anew from the project's figures, each with its network's id; nothing without a folder
        /// or over a read-only Survey.sdb (a read-only survey database, which the host leaves as it is).</summary>
        internal static void Write(AeccSurveyProject project)
        {
            if (!Directory.Exists(project.Path)) return;
            var file = FileOf(project);
            if (File.Exists(file) && new FileInfo(file).IsReadOnly) return;
            File.Delete(file);
            using (var connection = Open(file))
            using (var transaction = connection.BeginTransaction())
            {
                Execute(connection, "CREATE TABLE Figure (Id INT PRIMARY KEY, NetworkId INT, FirstPtX DOUBLE, FirstPtY DOUBLE, LastPtX DOUBLE, LastPtY DOUBLE, LastAz DOUBLE)");
                Execute(connection, "CREATE TABLE FigureNode (Id INT PRIMARY KEY, FigureId INT, NodeNumber INT, X DOUBLE, Y DOUBLE, Bulge DOUBLE, Point0 INT, Point1 INT, " +
                    "Double0 DOUBLE, Double1 DOUBLE, Double2 DOUBLE, Double3 DOUBLE, Code INT, Z DOUBLE)");
                Execute(connection, "CREATE TABLE Property (Property TEXT, Boolean BOOLEAN)");
                Execute(connection, "INSERT INTO Property VALUES (?, ?)", "FiguresNeedRecalc", false);
                var nodeId = 0;
                foreach (var figure in project.Children<AeccSurveyFigure>().Where(f => f.Nodes.Count > 0))
                {
                    var nodes = figure.Nodes;
                    var last = nodes.Count - 1;
                    // The nodes have no elevation: Z and a one-node figure's last azimuth hold the survey null value.
                    Execute(connection, "INSERT INTO Figure VALUES (?, ?, ?, ?, ?, ?, ?)", figure.Handle.Value, figure.NetworkId,
                        nodes[0].X, nodes[0].Y, nodes[last].X, nodes[last].Y, last == 0 ? project.SurveyNullValue : Azimuth(nodes[last - 1], nodes[last]));
                    for (var i = 0; i <= last; i++)
                    {
                        var arc = nodes[i].Bulge != 0;
                        var direction = arc || last == 0 ? 0 : i < last ? Azimuth(nodes[i], nodes[i + 1]) : Azimuth(nodes[i - 1], nodes[i]);
                        Execute(connection, "INSERT INTO FigureNode VALUES (?, ?, ?, ?, ?, ?, ?, 0, ?, ?, 0, ?, ?, ?)", ++nodeId, figure.Handle.Value, i,
                            nodes[i].X, nodes[i].Y, nodes[i].Bulge, nodes[i].Point0, nodes[i].X, nodes[i].Y, direction, arc ? 2 : 1, project.SurveyNullValue);
                    }
                }
                transaction.Commit();
            }
        }

        /// <summary>Gives the figure the nodes that its records hold (X, Y, Bulge, Point0), where Survey.sdb has any.</summary>
        internal static void Redraw(AeccSurveyFigure figure)
        {
            var project = figure.OwnerId.Object as AeccSurveyProject;
            var file = project == null || string.IsNullOrEmpty(project.Path) ? null : FileOf(project);
            if (!File.Exists(file)) return;
            var nodes = new List<AeccSurveyFigureNode>();
            using (var connection = Open(file))
            using (var command = new SqliteCommand("SELECT X, Y, Bulge, Point0 FROM FigureNode WHERE FigureId = ? ORDER BY NodeNumber", connection))
            {
                command.Parameters.Add(new SqliteParameter { Value = figure.Handle.Value });
                using (var reader = command.ExecuteReader())
                    while (reader.Read())
                        nodes.Add(new AeccSurveyFigureNode { X = reader.GetDouble(0), Y = reader.GetDouble(1), Bulge = reader.GetDouble(2), Point0 = reader.GetInt32(3) });
            }
            if (nodes.Count == 0) return;
            figure.Nodes.Clear();
            figure.Nodes.AddRange(nodes);
        }
    }
}
