-- Tables of the ZipCodeModel database (SQLite).
CREATE TABLE country (country_id INTEGER PRIMARY KEY, name NVARCHAR, code NVARCHAR);
CREATE TABLE country_tv_spectrum (country_tv_spectrum_id INTEGER PRIMARY KEY, channel INTEGER, min_frequency REAL, max_frequency REAL, country_fk INTEGER);
CREATE TABLE state (state_id INTEGER PRIMARY KEY, name NVARCHAR, country_fk INTEGER);
CREATE TABLE tvchannel (tv_channel_id INTEGER PRIMARY KEY, channel INTEGER, type NVARCHAR, call_letters NVARCHAR, latitude REAL, longitude REAL, country_fk INTEGER);
CREATE TABLE zipcode (zipcode_id INTEGER PRIMARY KEY, city_name NVARCHAR, zip NVARCHAR, latitude REAL, longitude REAL, state_fk INTEGER, country_fk INTEGER);
