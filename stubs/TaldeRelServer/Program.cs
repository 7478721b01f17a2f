/*
 * Starts the stand-in for the back-end web API on http://localhost:5210, or where --urls says.
 */
var app = TaldeRelServer.Backend.Create(args);
app.Run(app.Configuration["urls"] ?? "http://localhost:5210");
