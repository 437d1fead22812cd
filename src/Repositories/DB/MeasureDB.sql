-- Measure database. Loading it again leaves existing tables and rows in place.

-- Work done in the distribution centre: units handled, staff and work hours, per location.
CREATE TABLE IF NOT EXISTS receiving (
    work_time timestamp NOT NULL,
    location_code varchar(20) NOT NULL,
    receiving_type varchar(20) NOT NULL, -- 'Own Buy' or 'Supplier'
    qty integer NOT NULL,
    staff integer NOT NULL,
    work_hours numeric(8,2) NOT NULL
);

CREATE TABLE IF NOT EXISTS picking (
    work_time timestamp NOT NULL,
    location_code varchar(20) NOT NULL,
    qty integer NOT NULL,
    staff integer NOT NULL,
    work_hours numeric(8,2) NOT NULL
);

-- qty: consignments dispatched
CREATE TABLE IF NOT EXISTS dispatch (
    work_time timestamp NOT NULL,
    location_code varchar(20) NOT NULL,
    qty integer NOT NULL,
    staff integer NOT NULL,
    work_hours numeric(8,2) NOT NULL
);

CREATE TABLE IF NOT EXISTS dispatched_orders (
    dispatched_time timestamp NOT NULL,
    country varchar(10) NOT NULL,
    delivery_cost numeric(12,2) NOT NULL
);

CREATE TABLE IF NOT EXISTS invoices (
    invoice_time timestamp NOT NULL,
    country varchar(10) NOT NULL,
    origin smallint NOT NULL,
    sale varchar(100) NOT NULL,
    items integer NOT NULL,
    revenue numeric(12,2) NOT NULL
);

CREATE TABLE IF NOT EXISTS registrations (
    registration_time timestamp NOT NULL
);
