-- Stands in for SQL Server in PostgreSQL: SQL Server compares an integer with text by turning the
-- integer into text (sjid like '5%'); this cast lets PostgreSQL do the same. Run as a superuser.
drop cast if exists (integer as text);
create cast (integer as text) with inout as implicit;
